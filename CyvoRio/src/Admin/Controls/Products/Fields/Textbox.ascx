<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Textbox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Fields.Textbox" %>
<asp:Label ID="FieldName" runat="server" /> <asp:TextBox ID="FieldValue" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
