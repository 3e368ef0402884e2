<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TextControl.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Specifications.TextControl" %>
<asp:Label ID="SpecName" runat="server" /> <asp:TextBox ID="SpecValue" runat="server" />
<asp:HiddenField ID="SpecIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" /><br />
