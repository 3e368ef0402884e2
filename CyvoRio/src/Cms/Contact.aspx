<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="CyvoRio.Cms.Contact" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="PageContent" runat="server"></div>
  <table id="ContactTable" runat="server">
    <tr><td>Your email</td><td><asp:TextBox ID="YourEmailtb" runat="server" /></td></tr>
    <tr><td>Full name</td><td><asp:TextBox ID="FullNametb" runat="server" /></td></tr>
    <tr><td>Subject</td><td><asp:TextBox ID="Subjecttb" runat="server" /></td></tr>
    <tr><td>Message</td><td><asp:TextBox ID="Messagetb" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td></td><td><asp:Button ID="Submitbtn" runat="server" Text="Send" OnClick="Submitbtn_Click" /></td></tr>
  </table>
  <table id="ResultTable" runat="server" visible="false">
    <tr><td><asp:Label ID="Resulttb" runat="server" /></td></tr>
  </table>
</asp:Content>
