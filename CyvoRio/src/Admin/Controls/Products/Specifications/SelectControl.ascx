<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectControl.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Specifications.SelectControl" %>
<asp:Label ID="SpecName" runat="server" /> <asp:DropDownList ID="SpecValues" runat="server" />
<asp:HiddenField ID="SpecIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" /><br />
