namespace CyvoRio.Admin.Newsletter
{
    public partial class Subscribers
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.GridView SubscribersGW;
        protected global::System.Web.UI.WebControls.SqlDataSource SubscribersDS;
        protected global::System.Web.UI.WebControls.TextBox Emailtb;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator EmailtbValid;
        protected global::System.Web.UI.WebControls.TextBox FullNametb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FullNametbValidator;
        protected global::System.Web.UI.WebControls.DropDownList GroupDD;
        protected global::System.Web.UI.WebControls.SqlDataSource NewslettersGroupsDS;
        protected global::System.Web.UI.WebControls.TextBox Commentstb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator CommentstbValid;
        protected global::System.Web.UI.WebControls.Button NewSubscriberButton;
    }
}
