<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Pagination.ascx.cs" Inherits="CyvoRio.Controls.Categories.Pagination" %>
<asp:PlaceHolder ID="PagesPlaceHolder" runat="server" />
