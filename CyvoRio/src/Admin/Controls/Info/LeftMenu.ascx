<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftMenu.ascx.cs" Inherits="CyvoRio.Admin.Controls.Info.LeftMenu" %>
<asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
