namespace CyvoRio.Controls.Search {

    public partial class ProductsListing {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TopPlaceHolder;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderRelUp;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderRelDown;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderNameUp;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderNameDown;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderPriceDown;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor OrderPriceUp;
        protected global::System.Web.UI.WebControls.PlaceHolder ProductPlaceHolder;
        protected Pagination PaginationUC;
    }
}
