<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Pagination.ascx.cs" Inherits="CyvoRio.Controls.TopProducts.Pagination" %>
<asp:PlaceHolder ID="PagesPlaceHolder" runat="server" />
