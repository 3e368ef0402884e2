<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CartMenu.ascx.cs" Inherits="CyvoRio.Controls.Site.CartMenu" %>
<strong>Cart</strong> <a href="/Orders/OrderStep1.aspx">View cart</a><br />
<asp:PlaceHolder ID="LastProductPlaceHolder" runat="server">
Last added: <asp:HyperLink ID="LastProducthl" runat="server" /> x <asp:Label ID="Quantitylbl" runat="server" />
</asp:PlaceHolder>
<asp:Label ID="EmptyCartlbl" runat="server" Text="Your cart is empty" />
