namespace CyvoRio.Controls.Site
{
    public partial class CartMenu
    {
        protected global::System.Web.UI.WebControls.PlaceHolder LastProductPlaceHolder;
        protected global::System.Web.UI.WebControls.HyperLink LastProducthl;
        protected global::System.Web.UI.WebControls.Label Quantitylbl;
        protected global::System.Web.UI.WebControls.Label EmptyCartlbl;
    }
}
