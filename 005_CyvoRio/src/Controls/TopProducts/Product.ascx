<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Product.ascx.cs" Inherits="CyvoRio.Controls.TopProducts.Product" %>
<div class="product">
<img id="ProductImageimg" runat="server" alt="" />
<a id="ProductTitlea" runat="server"></a>
<asp:Label ID="Pricelbl" runat="server" />
<div id="SpecsPlaceholder" runat="server"></div>
<div id="VariantsPlaceHolder" runat="server"></div>
</div>
