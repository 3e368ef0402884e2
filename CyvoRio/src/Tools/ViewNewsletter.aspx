<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="ViewNewsletter.aspx.cs" Inherits="CyvoRio.Tools.ViewNewsletter" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2><asp:Label ID="PageTitlelbl" runat="server" /></h2>
  <table><tr><td id="PageContent" runat="server"></td></tr></table>
</asp:Content>
