<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CMSPage.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Content.CMSPage" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Title: <asp:TextBox ID="PageNametb" runat="server" />
  <asp:RequiredFieldValidator ID="PageNametbValidator" runat="server" ControlToValidate="PageNametb" ErrorMessage="*" /><br />
  URL: <asp:TextBox ID="PageURLrb" runat="server" />
  <asp:RequiredFieldValidator ID="PageURLrbValidator" runat="server" ControlToValidate="PageURLrb" ErrorMessage="*" /><br />
  Description: <asp:TextBox ID="PageDesctb" runat="server" />
  <asp:RequiredFieldValidator ID="PageDesctbValidator" runat="server" ControlToValidate="PageDesctb" ErrorMessage="*" /><br />
  <FCKeditorV2:FCKeditor ID="PageContenttb" runat="server" />
  <asp:Button ID="UpdatePagebtn" runat="server" Text="Update" OnClick="UpdatePagebtn_Click" />
  <table id="DeleteTable" runat="server"><tr><td>
    <asp:Button ID="Deletebtn" runat="server" Text="Delete" CausesValidation="false" OnClick="Deletebtn_Click" />
  </td></tr></table>
</asp:Content>
