<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductSHP.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.ProductSHP" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <table>
    <tr><td>Taxes</td><td><asp:ListBox ID="TaxesListBox" runat="server" SelectionMode="Multiple" /></td></tr>
    <tr><td>Shipping</td><td><asp:ListBox ID="ShippingListBox" runat="server" SelectionMode="Multiple" /></td></tr>
    <tr><td>Base weight</td><td><asp:TextBox ID="BaseWeighttb" runat="server" /></td></tr>
    <tr><td>Free shipping</td><td><asp:CheckBox ID="FreeShippingcb" runat="server" AutoPostBack="true" OnCheckedChanged="FreeShippingcb_CheckedChanged" /></td></tr>
    <tr><td>Handling costs</td><td><asp:TextBox ID="SHcoststb" runat="server" /></td></tr>
    <tr><td>Disable discounts</td><td><asp:CheckBox ID="DisableDiscountscb" runat="server" AutoPostBack="true" OnCheckedChanged="DisableDiscountscb_CheckedChanged" /></td></tr>
    <tr><td>Override all discounts</td><td><asp:CheckBox ID="OverideAll" runat="server" /></td></tr>
    <tr><td>Discount</td><td><asp:TextBox ID="DiscountedValuetb" runat="server" />
      <asp:DropDownList ID="DiscountTypeddl" runat="server">
        <asp:ListItem Value="0">$</asp:ListItem>
        <asp:ListItem Value="1">%</asp:ListItem>
      </asp:DropDownList></td></tr>
  </table>
  <asp:Button ID="Update" runat="server" Text="Update" OnClick="Update_Click" />
</asp:Content>
