<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Product.ascx.cs" Inherits="CyvoRio.Admin.Controls.Orders.Product" %>
<asp:LinkButton ID="CloseDetailslkb" runat="server" Text="Close" OnClick="CloseDetailslkb_Click" />
<div id="VariantsDiv" runat="server"></div>
<div id="OptionsPanel" runat="server"></div>
