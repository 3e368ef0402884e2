<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FirstPageProducts.ascx.cs" Inherits="CyvoRio.Controls.Manufacturers.FirstPageProducts" %>
<asp:PlaceHolder ID="ProductPlaceHolder" runat="server" />
<a id="AllProductsa" runat="server">All products</a>
