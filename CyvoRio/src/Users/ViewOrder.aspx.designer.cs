namespace CyvoRio.Users
{
    public partial class ViewOrder
    {
        protected global::System.Web.UI.WebControls.Label OrderIDlbl;
        protected global::System.Web.UI.UpdatePanel ProductsOrderPanel;
        protected global::System.Web.UI.WebControls.GridView ProductsOrderGV;
        protected global::System.Web.UI.WebControls.SqlDataSource ProductsOrdersDS;
        protected global::System.Web.UI.WebControls.Label BaseTotallbl;
        protected global::System.Web.UI.WebControls.Label DiscountTotallbl;
        protected global::System.Web.UI.WebControls.Label TaxesTotallbl;
        protected global::System.Web.UI.WebControls.Label Subtotallbl;
        protected global::System.Web.UI.WebControls.Label ShippingMethodlbl;
        protected global::System.Web.UI.WebControls.Label Wightlbl;
        protected global::System.Web.UI.WebControls.Label ShippingDiscountlbl;
        protected global::System.Web.UI.WebControls.Label ShippingCostlbl;
        protected global::System.Web.UI.WebControls.Label ShippingTaxlbl;
        protected global::System.Web.UI.WebControls.Label ShippingTotallbl;
        protected global::System.Web.UI.WebControls.Label OveralTaxeslbl;
        protected global::System.Web.UI.WebControls.Label FinalPricelbl;
        protected global::System.Web.UI.WebControls.Label OrderStatus;
        protected global::System.Web.UI.WebControls.Label OrderState;
        protected global::System.Web.UI.HtmlControls.HtmlTable PaymentTable;
        protected global::System.Web.UI.WebControls.DropDownList PaymentMethodsDD;
        protected global::System.Web.UI.WebControls.SqlDataSource PaymentMethodsDS;
        protected global::System.Web.UI.WebControls.Button ProceedToPaymentbtn;
    }
}
