<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Combination.ascx.cs" Inherits="CyvoRio.Admin.Controls.Orders.Combination" %>
<div id="ProductContentdv" runat="server">
  <asp:HiddenField ID="ProductIDhf" runat="server" />
  <asp:HiddenField ID="OrderIDhf" runat="server" />
  <asp:Label ID="Resultlbl" runat="server" />
  <table class="editTable">
    <tr><td>Product</td><td><asp:Label ID="ProductNamelbl" runat="server" /></td></tr>
    <tr><td>Price</td><td><asp:Label ID="ProductPricelbl" runat="server" /></td></tr>
    <tr><td>Comision</td><td><asp:Label ID="Comisionlbl" runat="server" /></td></tr>
    <tr><td>Taxes</td><td id="TaxesPanel" runat="server"></td></tr>
  </table>
  <div id="VariantsPanel" runat="server"></div>
  <div id="OptionsPanel" runat="server"></div>
  Quantity: <asp:TextBox ID="Quantitytb" runat="server" Text="1" />
  <ajaxToolkit:NumericUpDownExtender ID="Quantitytb_NumericUpDownExtender" runat="server" TargetControlID="Quantitytb" Minimum="1" />
  Discount: <asp:TextBox ID="Discount" runat="server" Text="0" />
</div>
