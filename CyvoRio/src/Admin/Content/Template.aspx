<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Template.aspx.cs" Inherits="CyvoRio.Admin.Content.Template" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Code: <asp:Label ID="TemplateCodelbl" runat="server" /><br />
  Name: <asp:Label ID="TemplateNamelbl" runat="server" /><br />
  Description: <asp:Label ID="TemplateDesclbl" runat="server" /><br />
  Variables: <asp:Label ID="TemplateVariableslbl" runat="server" /><br />
  <FCKeditorV2:FCKeditor ID="ContentFCK" runat="server" />
  <asp:Button ID="UpdatePagebtn" runat="server" Text="Update" OnClick="UpdatePagebtn_Click" />
</asp:Content>
