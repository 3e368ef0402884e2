<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Page.aspx.cs" Inherits="CyvoRio.Cms.Page" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <table>
    <tr><td><asp:Label ID="PageTitlelbl" runat="server" /></td></tr>
    <tr><td id="PageContent" runat="server"></td></tr>
  </table>
</asp:Content>
