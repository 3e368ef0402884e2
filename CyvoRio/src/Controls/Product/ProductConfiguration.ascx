<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ProductConfiguration.ascx.cs" Inherits="CyvoRio.Controls.Product.ProductConfiguration" %>
<table>
  <tr><td id="VariantsPanel" runat="server"></td></tr>
  <tr><td id="OptionsPanel" runat="server"></td></tr>
</table>
<table><asp:PlaceHolder ID="TaxesPanel" runat="server" /></table>
