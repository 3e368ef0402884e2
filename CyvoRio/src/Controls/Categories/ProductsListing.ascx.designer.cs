namespace CyvoRio.Controls.Categories
{
    public partial class ProductsListing
    {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderNameUp;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderNameDown;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderPriceUp;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderPriceDown;
        protected global::System.Web.UI.WebControls.PlaceHolder ProductPlaceHolder;
        protected global::CyvoRio.Controls.Categories.Pagination PaginationUC;
    }
}
