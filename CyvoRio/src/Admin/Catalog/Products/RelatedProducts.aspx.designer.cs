namespace CyvoRio.Admin.Catalog.Products
{
    public partial class RelatedProducts
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label ProductCode;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder FreeProductsPanel;
        protected global::System.Web.UI.WebControls.LinkButton ToogleAddFreeProduct;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow AddFreeProductPanel;
        protected global::System.Web.UI.WebControls.TextBox NewProductNameSearch;
        protected global::System.Web.UI.WebControls.TextBox NewProductCodeSearch;
        protected global::System.Web.UI.WebControls.LinkButton SearchNewProduct;
        protected global::System.Web.UI.WebControls.GridView NewProductsGrid;
        protected global::System.Web.UI.WebControls.SqlDataSource SearchNewProductDS;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder RelatedProductsPanel;
        protected global::System.Web.UI.WebControls.LinkButton ToogleRelatedProductsSearch;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow NewRelatedProductSearchPanel;
        protected global::System.Web.UI.WebControls.TextBox NewRelatedNameSearch;
        protected global::System.Web.UI.WebControls.TextBox NewRelatedCodeSearch;
        protected global::System.Web.UI.WebControls.LinkButton NewRelatedSearch;
        protected global::System.Web.UI.WebControls.GridView RelatedSearchGV;
        protected global::System.Web.UI.WebControls.SqlDataSource RelatedSearchDS;
    }
}
