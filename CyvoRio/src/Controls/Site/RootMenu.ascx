<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RootMenu.ascx.cs" Inherits="CyvoRio.Controls.Site.RootMenu" %>
<table id="RootMenuTable" runat="server"><tr><td><asp:PlaceHolder ID="RootMenuPlaceHolder" runat="server" /></td></tr></table>
