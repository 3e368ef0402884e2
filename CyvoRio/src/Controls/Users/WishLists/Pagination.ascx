<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Pagination.ascx.cs" Inherits="CyvoRio.Controls.Users.WishLists.Pagination" %>
<asp:PlaceHolder ID="PagesPlaceHolder" runat="server" />
