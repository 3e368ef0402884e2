<%@ Page Language="C#" MasterPageFile="~/Users/Users.master" AutoEventWireup="true" CodeBehind="AccountInfo.aspx.cs" Inherits="CyvoRio.Users.AccountInfo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h3>Contact information</h3>
  <table>
    <tr><td>Email</td><td><asp:Label ID="EmailContacttb" runat="server" /></td></tr>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameContacttb" runat="server" />
      <asp:RequiredFieldValidator ID="FullNameContacttbValidator" runat="server" ControlToValidate="FullNameContacttb" ErrorMessage="Full name is required" Text="*" /></td></tr>
    <tr><td>Phone</td><td><asp:TextBox ID="PhoneContacttb" runat="server" />
      <asp:RequiredFieldValidator ID="PhoneContacttbValidator" runat="server" ControlToValidate="PhoneContacttb" ErrorMessage="Phone is required" Text="*" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="ContactInformationPanel" runat="server" />
  <h3>Billing address</h3>
  <table>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameBillingtb" runat="server" />
      <asp:RequiredFieldValidator ID="FullNameBillingtbValidator" runat="server" ControlToValidate="FullNameBillingtb" ErrorMessage="Billing name is required" Text="*" /></td></tr>
    <tr><td>Address</td><td><asp:TextBox ID="AddressBillingtb" runat="server" />
      <asp:RequiredFieldValidator ID="AddressBillingtbValidator" runat="server" ControlToValidate="AddressBillingtb" ErrorMessage="Billing address is required" Text="*" /></td></tr>
    <tr><td>Country</td><td><asp:DropDownList ID="CountriesBillingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="CountriesBillingccdd" runat="server" TargetControlID="CountriesBillingdd" Category="country" PromptText="Select a country" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCountries" ContextKey="0" />
      <asp:CustomValidator ID="CountriesBillingddValidator" runat="server" ControlToValidate="CountriesBillingdd" ErrorMessage="Select a billing country" Text="*" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="StatesBillingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="StatesBillingccdd" runat="server" TargetControlID="StatesBillingdd" ParentControlID="CountriesBillingdd" Category="state" PromptText="Select a state" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetStates" ContextKey="0" />
      <asp:CustomValidator ID="StatesBillingddValidator" runat="server" ControlToValidate="StatesBillingdd" ErrorMessage="Select a billing state" Text="*" /></td></tr>
    <tr><td>City</td><td><asp:DropDownList ID="CityBillingdd" runat="server" />
      <ajaxToolkit:CascadingDropDown ID="CityBillingccdd" runat="server" TargetControlID="CityBillingdd" ParentControlID="StatesBillingdd" Category="city" PromptText="Select a city" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCities" ContextKey="0" />
      or <asp:TextBox ID="OtherCityBillingtb" runat="server" />
      <asp:CustomValidator ID="CityBillingValidator" runat="server" ControlToValidate="OtherCityBillingtb" ErrorMessage="Select or type a billing city" Text="*" /></td></tr>
    <tr><td>Zip code</td><td><asp:TextBox ID="ZipCodeBillingtb" runat="server" />
      <asp:RequiredFieldValidator ID="ZipCodeBillingtbValidator" runat="server" ControlToValidate="ZipCodeBillingtb" ErrorMessage="Billing zip code is required" Text="*" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="BillingPanel" runat="server" />
  <h3>Shipping address</h3>
  <asp:CheckBox ID="ShippingSameAsBilling" runat="server" Text="Same as billing" AutoPostBack="true" OnCheckedChanged="ShippingSameAsBilling_CheckedChanged" />
  <table id="ShowShippingPanel" runat="server">
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameShippingtb" runat="server" />
      <asp:RequiredFieldValidator ID="FullNameShippingValidator" runat="server" ControlToValidate="FullNameShippingtb" ErrorMessage="Shipping name is required" Text="*" /></td></tr>
    <tr><td>Address</td><td><asp:TextBox ID="AddressShippingtb" runat="server" />
      <asp:RequiredFieldValidator ID="AddressShippingValidator" runat="server" ControlToValidate="AddressShippingtb" ErrorMessage="Shipping address is required" Text="*" /></td></tr>
    <tr><td>Country</td><td><asp:DropDownList ID="CountriesShippingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="CountriesShippingccdd" runat="server" TargetControlID="CountriesShippingdd" Category="country" PromptText="Select a country" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCountries" ContextKey="0" />
      <asp:CustomValidator ID="CountriesShippingccddValidator" runat="server" ControlToValidate="CountriesShippingdd" ErrorMessage="Select a shipping country" Text="*" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="StatesShippingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="StatesShippingccdd" runat="server" TargetControlID="StatesShippingdd" ParentControlID="CountriesShippingdd" Category="state" PromptText="Select a state" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetStates" ContextKey="0" />
      <asp:CustomValidator ID="StatesShippingccddValidator" runat="server" ControlToValidate="StatesShippingdd" ErrorMessage="Select a shipping state" Text="*" /></td></tr>
    <tr><td>City</td><td><asp:DropDownList ID="CitiesShippingdd" runat="server" />
      <ajaxToolkit:CascadingDropDown ID="CitiesShippingccdd" runat="server" TargetControlID="CitiesShippingdd" ParentControlID="StatesShippingdd" Category="city" PromptText="Select a city" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCities" ContextKey="0" />
      or <asp:TextBox ID="OtherCityShippingtb" runat="server" />
      <asp:CustomValidator ID="OtherCityShippingtbValidator" runat="server" ControlToValidate="OtherCityShippingtb" ErrorMessage="Select or type a shipping city" Text="*" /></td></tr>
    <tr><td>Zip code</td><td><asp:TextBox ID="ZipCodeShippingtb" runat="server" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="ShippingPanel" runat="server" />
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Button ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
</asp:Content>
