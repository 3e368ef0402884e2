namespace CyvoRio.Controls.Orders
{
    public partial class PaymentForm
    {
        protected global::System.Web.UI.WebControls.PlaceHolder ProviderFormPlaceHolder;
        protected global::System.Web.UI.WebControls.Literal ProviderFormlt;
        protected global::System.Web.UI.WebControls.Label OrderStatelbl;
    }
}
