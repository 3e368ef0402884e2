<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Tools.aspx.cs" Inherits="CyvoRio.Admin.Administration.Tools" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Button ID="ClearTempFolders" runat="server" Text="Clear temp folders" OnClick="ClearTempFolders_Click" /><br />
  <asp:Button ID="ClearServerCache" runat="server" Text="Clear server cache" OnClick="ClearServerCache_Click" /><br />
  Newsletters starting before: <asp:TextBox ID="SendAftertb" runat="server" />
  <asp:Button ID="ClearOldNewsletter" runat="server" Text="Clear old newsletters" OnClick="ClearOldNewsletter_Click" /><br />
  <asp:Button ID="CheckForNewVersionbtn" runat="server" Text="Check for new version" OnClick="CheckForNewVersionbtn_Click" />
</asp:Content>
