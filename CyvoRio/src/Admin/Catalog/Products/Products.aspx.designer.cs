namespace CyvoRio.Admin.Catalog.Products
{
    public partial class Products
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label FilterTitlelbl;
        protected global::System.Web.UI.WebControls.LinkButton ToogleFilter;
        protected global::System.Web.UI.WebControls.Panel FiltersPanel;
        protected global::System.Web.UI.WebControls.TextBox ProductNameFilter;
        protected global::System.Web.UI.WebControls.TextBox ProductCodeFilter;
        protected global::System.Web.UI.WebControls.DropDownList ManufDropDown;
        protected global::AjaxControlToolkit.ListSearchExtender ManufDropDown_ListSearchExtender;
        protected global::System.Web.UI.WebControls.DropDownList PerPagedd;
        protected global::System.Web.UI.WebControls.LinkButton Searchbtn;
        protected global::System.Web.UI.WebControls.LinkButton Clear;
        protected global::System.Web.UI.WebControls.LinkButton ExpandTree;
        protected global::System.Web.UI.WebControls.LinkButton ColapseAll;
        protected global::System.Web.UI.WebControls.LinkButton RebindCategories;
        protected global::System.Web.UI.WebControls.TreeView CategoriesTreeView;
        protected global::System.Web.UI.WebControls.GridView ProductsGrid;
        protected global::System.Web.UI.WebControls.SqlDataSource ProductsDS;
    }
}
