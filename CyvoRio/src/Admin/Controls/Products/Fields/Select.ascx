<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Select.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Fields.Select" %>
<asp:Label ID="FieldName" runat="server" /> <asp:DropDownList ID="FieldValues" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
