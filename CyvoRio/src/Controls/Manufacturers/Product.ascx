<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Product.ascx.cs" Inherits="CyvoRio.Controls.Manufacturers.Product" %>
<div>
<img id="ProductImageimg" runat="server" alt="" />
<a id="ProductTitlea" runat="server"></a>
<asp:Label ID="Pricelbl" runat="server" />
<asp:Label ID="Stocklbl" runat="server" />
<div id="VariantsPlaceHolder" runat="server"></div>
<div id="SpecsPlaceholder" runat="server"></div>
</div>
