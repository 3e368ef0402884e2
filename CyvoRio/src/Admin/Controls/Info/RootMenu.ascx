<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RootMenu.ascx.cs" Inherits="CyvoRio.Admin.Controls.Info.RootMenu" %>
<asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
