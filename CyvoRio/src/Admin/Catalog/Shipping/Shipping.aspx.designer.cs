namespace CyvoRio.Admin.Catalog.Shipping
{
    public partial class Shipping
    {
        protected global::System.Web.UI.WebControls.TextBox ShippingMethodtb;
        protected global::System.Web.UI.WebControls.TextBox ShippingDetailstb;
        protected global::System.Web.UI.WebControls.TextBox DeliveryTimetb;
        protected global::System.Web.UI.WebControls.TextBox WightLimitUptb;
        protected global::System.Web.UI.WebControls.TextBox WightLimitDowntb;
        protected global::System.Web.UI.WebControls.DropDownList RateCalculation;
        protected global::System.Web.UI.WebControls.SqlDataSource ShippingServicesDS;
        protected global::System.Web.UI.WebControls.DropDownList Destinationdd;
        protected global::System.Web.UI.WebControls.SqlDataSource DestinationsDS;
        protected global::System.Web.UI.WebControls.ListBox TaxesListBox;
        protected global::System.Web.UI.WebControls.SqlDataSource TaxesDS;
        protected global::System.Web.UI.WebControls.CheckBox Availablecb;
        protected global::System.Web.UI.WebControls.Button Update;
        protected global::System.Web.UI.WebControls.Panel DependenciesPanel;
        protected global::System.Web.UI.WebControls.GridView CostsGV;
        protected global::System.Web.UI.WebControls.SqlDataSource Shipping_Methods_CostsDS;
        protected global::System.Web.UI.WebControls.TextBox PriceMoreThantb;
        protected global::System.Web.UI.WebControls.TextBox PriceDiscountValue;
        protected global::System.Web.UI.WebControls.LinkButton AddCostDependecy;
        protected global::System.Web.UI.WebControls.GridView WeightGV;
        protected global::System.Web.UI.WebControls.SqlDataSource WeightDS;
        protected global::System.Web.UI.WebControls.TextBox AboveLimit;
        protected global::System.Web.UI.WebControls.TextBox WeightCost;
        protected global::System.Web.UI.WebControls.LinkButton AddWeightDependecy;
    }
}
