<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PaymentForm.ascx.cs" Inherits="CyvoRio.Controls.Orders.PaymentForm" %>
<asp:PlaceHolder ID="ProviderFormPlaceHolder" runat="server">
  <asp:Literal ID="ProviderFormlt" runat="server" />
  <input type="submit" value="Pay" />
</asp:PlaceHolder>
<asp:Label ID="OrderStatelbl" runat="server" />
