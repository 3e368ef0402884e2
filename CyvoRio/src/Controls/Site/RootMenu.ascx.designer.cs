namespace CyvoRio.Controls.Site
{
    public partial class RootMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable RootMenuTable;
        protected global::System.Web.UI.WebControls.PlaceHolder RootMenuPlaceHolder;
    }
}
