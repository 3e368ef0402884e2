namespace CyvoRio.Products
{
    public partial class Search
    {
        protected global::System.Web.UI.HtmlControls.HtmlTable SearchTable;
        protected global::System.Web.UI.WebControls.TextBox SearchTermtb;
        protected global::System.Web.UI.WebControls.CheckBox SearchInAllcb;
        protected global::System.Web.UI.WebControls.TreeView CategoriesTreeView;
        protected global::System.Web.UI.WebControls.PlaceHolder SearchResultsHolder;
    }
}
