namespace CyvoRio.Users
{
    public partial class Users
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager;
        protected global::CyvoRio.Controls.Site.RootMenu RootMenu;
        protected global::System.Web.UI.WebControls.Table ErrorsTable;
        protected global::System.Web.UI.WebControls.Table InfoTable;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
