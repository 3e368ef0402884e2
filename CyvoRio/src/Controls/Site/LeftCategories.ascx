<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftCategories.ascx.cs" Inherits="CyvoRio.Controls.Site.LeftCategories" %>
<table><asp:PlaceHolder ID="CategoriesPlaceHolder" runat="server" /></table>
