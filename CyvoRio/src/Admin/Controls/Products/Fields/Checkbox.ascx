<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Checkbox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Fields.Checkbox" %>
<asp:Label ID="FieldName" runat="server" /> <asp:CheckBox ID="FieldValue" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
