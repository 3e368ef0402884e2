namespace CyvoRio.Orders
{
    public partial class OrderStep2
    {
        protected global::System.Web.UI.WebControls.TextBox FullNameContacttb;
        protected global::System.Web.UI.WebControls.TextBox EmailContacttb;
        protected global::System.Web.UI.WebControls.TextBox PhoneContacttb;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder ContactInformationPanel;
        protected global::System.Web.UI.WebControls.TextBox FullNameBillingtb;
        protected global::System.Web.UI.WebControls.TextBox AddressBillingtb;
        protected global::System.Web.UI.WebControls.DropDownList CountriesBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CountriesBillingccdd;
        protected global::System.Web.UI.WebControls.DropDownList StatesBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown StatesBillingccdd;
        protected global::System.Web.UI.WebControls.DropDownList CityBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CityBillingccdd;
        protected global::System.Web.UI.WebControls.TextBox OtherCityBillingtb;
        protected global::System.Web.UI.WebControls.TextBox ZipCodeBillingtb;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder BillingPanel;
        protected global::System.Web.UI.WebControls.CheckBox ShippingSameAsBilling;
        protected global::System.Web.UI.WebControls.PlaceHolder ShowShippingPanel;
        protected global::System.Web.UI.WebControls.TextBox FullNameShippingtb;
        protected global::System.Web.UI.WebControls.TextBox AddressShippingtb;
        protected global::System.Web.UI.WebControls.DropDownList CountriesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CountriesShippingccdd;
        protected global::System.Web.UI.WebControls.DropDownList StatesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown StatesShippingccdd;
        protected global::System.Web.UI.WebControls.DropDownList CitiesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CitiesShippingccdd;
        protected global::System.Web.UI.WebControls.TextBox OtherCityShippingtb;
        protected global::System.Web.UI.WebControls.TextBox ZipCodeShippingtb;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder ShippingPanel;
        protected global::System.Web.UI.WebControls.DropDownList ShippingMethodsdd;
        protected global::System.Web.UI.WebControls.Label Subtotallbl;
        protected global::System.Web.UI.WebControls.Label ShippingTotallbl;
        protected global::System.Web.UI.WebControls.Label OveralTaxeslbl;
        protected global::System.Web.UI.WebControls.Label FinalPricelbl;
        protected global::System.Web.UI.WebControls.SqlDataSource ProductsOrdersDS;
    }
}
