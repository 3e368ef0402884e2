<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Product.ascx.cs" Inherits="CyvoRio.Controls.Categories.Product" %>
<div>
<img id="ProductImageimg" runat="server" alt="" />
<a id="ProductTitlea" runat="server"></a>
<asp:Label ID="Pricelbl" runat="server" />
<asp:Label ID="Stocklbl" runat="server" />
<div id="VariantsPlaceHolder" runat="server"></div>
<div id="SpecsPlaceholder" runat="server"></div>
<a id="BuyUrl" runat="server">Buy</a> <a id="CompareWithUrl" runat="server">Compare</a>
</div>
