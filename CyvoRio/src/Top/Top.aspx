<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Top.aspx.cs" Inherits="CyvoRio.Top.Top" %>
<%@ Register Src="~/Controls/TopProducts/Pagination.ascx" TagName="Pagination" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="TopPlaceHolder" runat="server"></div>
  <asp:PlaceHolder ID="ProductPlaceHolder" runat="server" />
  <uc:Pagination ID="PaginationUC" runat="server" />
</asp:Content>
