namespace CyvoRio.Admin.Catalog.Sections
{
    public partial class Categories
    {
        protected global::System.Web.UI.WebControls.DropDownList SectionsDD;
        protected global::System.Web.UI.WebControls.TreeView CategoriesTreeView;
        protected global::System.Web.UI.WebControls.HyperLink ViewProducts;
        protected global::System.Web.UI.WebControls.HyperLink EditCategory;
        protected global::System.Web.UI.WebControls.HyperLink EditSpecifications;
        protected global::System.Web.UI.WebControls.HyperLink RearangeCategories;
        protected global::System.Web.UI.WebControls.Label SelectedCategoryName;
        protected global::System.Web.UI.WebControls.TextBox CategoryName;
        protected global::System.Web.UI.WebControls.TextBox CategoryURL;
        protected global::System.Web.UI.WebControls.ImageButton CheckURLbtn;
        protected global::System.Web.UI.WebControls.Label CheckResulttb;
        protected global::System.Web.UI.WebControls.HiddenField UrlOK;
        protected global::System.Web.UI.WebControls.TextBox CategoryDesc;
    }
}
