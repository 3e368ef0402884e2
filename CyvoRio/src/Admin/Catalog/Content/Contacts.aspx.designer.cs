namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Contacts
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel RequestsUpdatePanel;
        protected global::System.Web.UI.WebControls.GridView RequestsGW;
        protected global::System.Web.UI.WebControls.SqlDataSource RequestsDS;
    }
}
