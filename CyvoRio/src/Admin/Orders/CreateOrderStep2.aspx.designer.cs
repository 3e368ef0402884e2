namespace CyvoRio.Admin.Orders
{
    public partial class CreateOrderStep2
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label OrderIDlbl;
        protected global::System.Web.UI.UpdatePanel ProductsOrderPanel;
        protected global::System.Web.UI.WebControls.GridView ProductsOrderGV;
        protected global::System.Web.UI.WebControls.SqlDataSource ProductsOrdersDS;
        protected global::System.Web.UI.WebControls.LinkButton NextSteplkb;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.TextBox FullNameContacttb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FullNameContacttbValidator;
        protected global::System.Web.UI.WebControls.TextBox EmailContacttb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator EmailContacttbValidator;
        protected global::System.Web.UI.WebControls.TextBox PhoneContacttb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator PhoneContacttbValidator;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder ContactInformationPanel;
        protected global::System.Web.UI.WebControls.TextBox FullNameBillingtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FullNameBillingtbValidator;
        protected global::System.Web.UI.WebControls.TextBox AddressBillingtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator AddressBillingtbValidator;
        protected global::System.Web.UI.WebControls.DropDownList CountriesBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CountriesBillingccdd;
        protected global::System.Web.UI.WebControls.CustomValidator CountriesBillingddValidator;
        protected global::System.Web.UI.WebControls.DropDownList StatesBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown StatesBillingccdd;
        protected global::System.Web.UI.WebControls.CustomValidator StatesBillingddValidator;
        protected global::System.Web.UI.WebControls.DropDownList CityBillingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CityBillingccdd;
        protected global::System.Web.UI.WebControls.TextBox OtherCityBillingtb;
        protected global::System.Web.UI.WebControls.CustomValidator CityBillingValidator;
        protected global::System.Web.UI.WebControls.TextBox ZipCodeBillingtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ZipCodeBillingtbValidator;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder BillingPanel;
        protected global::System.Web.UI.WebControls.CheckBox ShippingSameAsBilling;
        protected global::System.Web.UI.HtmlControls.HtmlTable ShowShippingPanel;
        protected global::System.Web.UI.WebControls.TextBox FullNameShippingtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator FullNameShippingValidator;
        protected global::System.Web.UI.WebControls.TextBox AddressShippingtb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator AddressShippingValidator;
        protected global::System.Web.UI.WebControls.DropDownList CountriesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CountriesShippingccdd;
        protected global::System.Web.UI.WebControls.CustomValidator CountriesShippingccddValidator;
        protected global::System.Web.UI.WebControls.DropDownList StatesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown StatesShippingccdd;
        protected global::System.Web.UI.WebControls.CustomValidator StatesShippingccddValidator;
        protected global::System.Web.UI.WebControls.DropDownList CitiesShippingdd;
        protected global::AjaxControlToolkit.CascadingDropDown CitiesShippingccdd;
        protected global::System.Web.UI.WebControls.TextBox OtherCityShippingtb;
        protected global::System.Web.UI.WebControls.CustomValidator OtherCityShippingtbValidator;
        protected global::System.Web.UI.WebControls.TextBox ZipCodeShippingtb;
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder ShippingPanel;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button UpdateUserInformationsbtn;
        protected global::System.Web.UI.WebControls.LinkButton ToogleFilter;
        protected global::System.Web.UI.WebControls.PlaceHolder FiltersPanel;
        protected global::System.Web.UI.WebControls.TextBox EmailSearchtb;
        protected global::System.Web.UI.WebControls.TextBox FullNameSearchtb;
        protected global::System.Web.UI.WebControls.TextBox UserIDSearchtb;
        protected global::System.Web.UI.WebControls.LinkButton SearchUserlkb;
        protected global::System.Web.UI.WebControls.GridView UsersGV;
        protected global::System.Web.UI.WebControls.SqlDataSource UsersDS;
    }
}
