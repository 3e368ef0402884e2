<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="OrderStep2.aspx.cs" Inherits="CyvoRio.Orders.OrderStep2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h3>Contact information</h3>
  <table>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameContacttb" runat="server" /></td></tr>
    <tr><td>Email</td><td><asp:TextBox ID="EmailContacttb" runat="server" /></td></tr>
    <tr><td>Phone</td><td><asp:TextBox ID="PhoneContacttb" runat="server" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="ContactInformationPanel" runat="server" />
  <h3>Billing address</h3>
  <table>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameBillingtb" runat="server" /></td></tr>
    <tr><td>Address</td><td><asp:TextBox ID="AddressBillingtb" runat="server" /></td></tr>
    <tr><td>Country</td><td><asp:DropDownList ID="CountriesBillingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="CountriesBillingccdd" runat="server" TargetControlID="CountriesBillingdd" Category="country" PromptText="Select a country" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCountries" ContextKey="0" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="StatesBillingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="StatesBillingccdd" runat="server" TargetControlID="StatesBillingdd" ParentControlID="CountriesBillingdd" Category="state" PromptText="Select a state" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetStates" ContextKey="0" /></td></tr>
    <tr><td>City</td><td><asp:DropDownList ID="CityBillingdd" runat="server" />
      <ajaxToolkit:CascadingDropDown ID="CityBillingccdd" runat="server" TargetControlID="CityBillingdd" ParentControlID="StatesBillingdd" Category="city" PromptText="Select a city" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCities" ContextKey="0" />
      or <asp:TextBox ID="OtherCityBillingtb" runat="server" /></td></tr>
    <tr><td>Zip code</td><td><asp:TextBox ID="ZipCodeBillingtb" runat="server" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="BillingPanel" runat="server" />
  <h3>Shipping address</h3>
  <asp:CheckBox ID="ShippingSameAsBilling" runat="server" Text="Same as billing" AutoPostBack="true" OnCheckedChanged="ShippingSameAsBilling_CheckedChanged" />
  <asp:PlaceHolder ID="ShowShippingPanel" runat="server">
  <table>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNameShippingtb" runat="server" /></td></tr>
    <tr><td>Address</td><td><asp:TextBox ID="AddressShippingtb" runat="server" /></td></tr>
    <tr><td>Country</td><td><asp:DropDownList ID="CountriesShippingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="CountriesShippingccdd" runat="server" TargetControlID="CountriesShippingdd" Category="country" PromptText="Select a country" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCountries" ContextKey="0" /></td></tr>
    <tr><td>State</td><td><asp:DropDownList ID="StatesShippingdd" runat="server" AutoPostBack="true" />
      <ajaxToolkit:CascadingDropDown ID="StatesShippingccdd" runat="server" TargetControlID="StatesShippingdd" ParentControlID="CountriesShippingdd" Category="state" PromptText="Select a state" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetStates" ContextKey="0" /></td></tr>
    <tr><td>City</td><td><asp:DropDownList ID="CitiesShippingdd" runat="server" />
      <ajaxToolkit:CascadingDropDown ID="CitiesShippingccdd" runat="server" TargetControlID="CitiesShippingdd" ParentControlID="StatesShippingdd" Category="city" PromptText="Select a city" ServicePath="~/WebServices/DestinationsWebService.asmx" ServiceMethod="GetCities" ContextKey="0" />
      or <asp:TextBox ID="OtherCityShippingtb" runat="server" /></td></tr>
    <tr><td>Zip code</td><td><asp:TextBox ID="ZipCodeShippingtb" runat="server" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="ShippingPanel" runat="server" />
  </asp:PlaceHolder>
  <asp:Button ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
  <h3>Shipping method</h3>
  <asp:DropDownList ID="ShippingMethodsdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ShippingMethodsdd_SelectedIndexChanged" />
  <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT op.ProductID, op.StackID, op.Quantity, op.UnitPrice, p.ProductBaseWeight FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID">
    <SelectParameters><asp:SessionParameter Name="OrderID" SessionField="OrderID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <table>
    <tr><td>Subtotal</td><td><asp:Label ID="Subtotallbl" runat="server" /></td></tr>
    <tr><td>Shipping</td><td><asp:Label ID="ShippingTotallbl" runat="server" /></td></tr>
    <tr><td>Taxes on order</td><td><asp:Label ID="OveralTaxeslbl" runat="server" /></td></tr>
    <tr><td>Final price</td><td><asp:Label ID="FinalPricelbl" runat="server" /></td></tr>
  </table>
  <asp:Button ID="Finishbtn" runat="server" Text="Finish" OnClick="Finishbtn_Click" />
</asp:Content>
