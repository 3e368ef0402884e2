namespace CyvoRio
{
    public partial class Front
    {
        protected global::System.Web.UI.HtmlControls.HtmlTitle PageTitilettl;
        protected global::System.Web.UI.WebControls.TextBox Searchtb;
        protected global::CyvoRio.Controls.Site.CartMenu CartMenuUC;
        protected global::CyvoRio.Controls.Site.LeftCategories LeftCategories;
        protected global::CyvoRio.Controls.Site.RootMenu RootMenu;
        protected global::System.Web.UI.WebControls.Label PageTitlelbl;
        protected global::System.Web.UI.WebControls.Table ErrorsTable;
        protected global::System.Web.UI.WebControls.Table InfoTable;
    }
}
