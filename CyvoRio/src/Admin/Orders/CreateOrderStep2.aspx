<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CreateOrderStep2.aspx.cs" Inherits="CyvoRio.Admin.Orders.CreateOrderStep2" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Order <asp:Label ID="OrderIDlbl" runat="server" />
  <asp:UpdatePanel ID="ProductsOrderPanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="ProductsOrderGV" runat="server" DataSourceID="ProductsOrdersDS" DataKeyNames="ProductID,StackID" AutoGenerateColumns="false">
        <Columns>
          <asp:TemplateField HeaderText="Product"><ItemTemplate><%# Eval("ProductName") %>
            <asp:LinkButton ID="ViewProductDetailslkb" runat="server" Text="Details" OnClick="ViewProductDetails_Click" />
            <asp:LinkButton ID="Updatebtn" runat="server" Text="Remove" OnClick="Updatebtn_Click" />
            <asp:Panel ID="OrderProductDetails" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
          <asp:BoundField DataField="UnitPrice" HeaderText="Price" DataFormatString="{0:C}" />
          <asp:BoundField DataField="DiscountedValue" HeaderText="Discount" DataFormatString="{0:C}" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT op.ProductID, op.StackID, p.ProductName, op.Quantity, op.UnitPrice, op.DiscountedValue FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID ORDER BY op.LineID">
        <SelectParameters><asp:QueryStringParameter Name="OrderID" QueryStringField="OrderID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
  <h3>Customer</h3>
  <asp:LinkButton ID="ToogleFilter" runat="server" Text="Show/Hide search" CausesValidation="false" OnClick="ToogleFilter_Click" />
  <asp:PlaceHolder ID="FiltersPanel" runat="server">
    Email: <asp:TextBox ID="EmailSearchtb" runat="server" />
    Full name: <asp:TextBox ID="FullNameSearchtb" runat="server" />
    ID: <asp:TextBox ID="UserIDSearchtb" runat="server" />
    <asp:LinkButton ID="SearchUserlkb" runat="server" Text="Search" CausesValidation="false" OnClick="SearchUserlkb_Click" />
  </asp:PlaceHolder>
  <asp:GridView ID="UsersGV" runat="server" DataSourceID="UsersDS" DataKeyNames="UserID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnSelectedIndexChanged="UsersGV_SelectedIndexChanged">
    <Columns>
      <asp:BoundField DataField="UserID" HeaderText="ID" />
      <asp:BoundField DataField="Email" HeaderText="Email" />
      <asp:BoundField DataField="FullName" HeaderText="Full name" />
      <asp:CheckBoxField DataField="Active" HeaderText="Active" />
      <asp:CommandField ShowSelectButton="true" CausesValidation="false" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="UsersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"><SelectParameters></SelectParameters></asp:SqlDataSource>
  <h3>Contact information</h3>
  <table>
    <tr><td>Email</td><td><asp:TextBox ID="EmailContacttb" runat="server" />
      <asp:RequiredFieldValidator ID="EmailContacttbValidator" runat="server" ControlToValidate="EmailContacttb" ErrorMessage="Email is required" Text="*" /></td></tr>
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
  <asp:Button ID="UpdateUserInformationsbtn" runat="server" Text="Save" OnClick="UpdateUserInformationsbtn_Click" />
  <asp:Button ID="Button1" runat="server" Text="Refresh" CausesValidation="false" />
  <asp:LinkButton ID="NextSteplkb" runat="server" Text="Next step" OnClick="NextSteplkb_Click" />
</asp:Content>
