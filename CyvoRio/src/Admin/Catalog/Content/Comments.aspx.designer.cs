namespace CyvoRio.Admin.Catalog.Content
{
    public partial class Comments
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel CommentsUpdatePanel;
        protected global::System.Web.UI.WebControls.GridView OrdersGW;
        protected global::System.Web.UI.WebControls.SqlDataSource CommentsDS;
    }
}
