namespace CyvoRio.Controls.Manufacturers {

    public partial class Product {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor ProductTitlea;
        protected global::System.Web.UI.HtmlControls.HtmlImage ProductImageimg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SpecsPlaceholder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl VariantsPlaceHolder;
        protected global::System.Web.UI.WebControls.Label Pricelbl;
        protected global::System.Web.UI.WebControls.Label Stocklbl;
    }
}
