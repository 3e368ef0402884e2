<%@ Page Language="C#" MasterPageFile="~/Users/Users.master" AutoEventWireup="true" CodeBehind="WishList.aspx.cs" Inherits="CyvoRio.Users.WishList" %>
<%@ Register Src="~/Controls/Users/WishLists/Pagination.ascx" TagName="Pagination" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:PlaceHolder ID="ProductPlaceHolder" runat="server" />
  <uc:Pagination ID="PaginationUC" runat="server" />
</asp:Content>
