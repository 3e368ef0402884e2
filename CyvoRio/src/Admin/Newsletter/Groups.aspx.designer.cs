namespace CyvoRio.Admin.Newsletter
{
    public partial class Groups
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.GridView GroupsGW;
        protected global::System.Web.UI.WebControls.SqlDataSource GroupsDS;
        protected global::System.Web.UI.WebControls.TextBox NewsLetterGroupNametb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NewsLetterGroupNametbValidator;
        protected global::System.Web.UI.WebControls.TextBox NewsLetterGroupDesctb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NewsLetterGroupValidator;
        protected global::System.Web.UI.WebControls.Button NewsLetterButton;
    }
}
