<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CheckboxControl.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Specifications.CheckboxControl" %>
<asp:Label ID="SpecName" runat="server" /> <asp:CheckBox ID="SpecValue" runat="server" />
<asp:HiddenField ID="SpecIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" /><br />
