<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Multiselect.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Fields.Multiselect" %>
<asp:Label ID="FieldName" runat="server" /> <asp:ListBox ID="FieldValues" SelectionMode="Multiple" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
