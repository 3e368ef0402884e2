<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Product.ascx.cs" Inherits="CyvoRio.Controls.Orders.Product" %>
<div id="VariantsDiv" runat="server"></div>
<div id="OptionsPanel" runat="server"></div>
<asp:LinkButton ID="CloseDetailslkb" runat="server" Text="Close" OnClick="CloseDetailslkb_Click" />
