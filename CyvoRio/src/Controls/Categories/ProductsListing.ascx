<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ProductsListing.ascx.cs" Inherits="CyvoRio.Controls.Categories.ProductsListing" %>
<%@ Register Src="~/Controls/Categories/Pagination.ascx" TagName="Pagination" TagPrefix="uc" %>
<div>Sort by: name <a id="OrderNameUp" runat="server">&uarr;</a> <a id="OrderNameDown" runat="server">&darr;</a>
price <a id="OrderPriceUp" runat="server">&uarr;</a> <a id="OrderPriceDown" runat="server">&darr;</a></div>
<asp:PlaceHolder ID="ProductPlaceHolder" runat="server" />
<uc:Pagination ID="PaginationUC" runat="server" />
