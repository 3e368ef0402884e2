<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ProductsListing.ascx.cs" Inherits="CyvoRio.Controls.Search.ProductsListing" %>
<%@ Register Src="~/Controls/Search/Pagination.ascx" TagName="Pagination" TagPrefix="uc" %>
<div id="TopPlaceHolder" runat="server">Sort by: relevance <a id="OrderRelUp" runat="server">&uarr;</a> <a id="OrderRelDown" runat="server">&darr;</a>
name <a id="OrderNameUp" runat="server">&uarr;</a> <a id="OrderNameDown" runat="server">&darr;</a>
price <a id="OrderPriceUp" runat="server">&uarr;</a> <a id="OrderPriceDown" runat="server">&darr;</a></div>
<asp:PlaceHolder ID="ProductPlaceHolder" runat="server" />
<uc:Pagination ID="PaginationUC" runat="server" />
