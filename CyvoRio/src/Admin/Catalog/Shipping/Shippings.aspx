<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Shippings.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Shipping.Shippings" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="ShippingsGV" runat="server" DataSourceID="ShippingsDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="ShippingName" DataNavigateUrlFields="ShippingID" DataNavigateUrlFormatString="Shipping.aspx?ShippingID={0}" HeaderText="Shipping method" />
      <asp:BoundField DataField="DeliveryTime" HeaderText="Delivery time" />
      <asp:CheckBoxField DataField="ShippingAvailable" HeaderText="Available" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="ShippingsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT ShippingID, ShippingName, DeliveryTime, ShippingAvailable FROM Shipping ORDER BY ShippingName" />
  Shipping method: <asp:TextBox ID="NewName" runat="server" />
  <asp:Button ID="Add" runat="server" Text="Add" OnClick="Add_Click" />
</asp:Content>
