<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CyvoRio.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="TopPlaceHolder" runat="server"></div>
  <asp:SqlDataSource ID="TopCategoriesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="<%$ ConnectionStrings:CyvoRio.ProviderName %>"
    SelectCommand="SELECT c.CategoryID, c.CategoryName, c.CategoryURL, c.CategoryImage FROM Categories c WHERE c.CategoryID IN (SELECT t.CategoryID FROM ProductsTop t) ORDER BY c.CategoryOrder" />
  <asp:ListView ID="TopCategoriesLV" runat="server" DataSourceID="TopCategoriesDS" OnItemDataBound="TopCategoriesLV_ItemDataBound">
    <LayoutTemplate><div id="itemPlaceholder" runat="server" /></LayoutTemplate>
    <ItemTemplate>
      <table>
        <tr><td><img src="<%# ShowCatImageURL(Eval("CategoryImage").ToString()) %>" alt="" />
          <a href="/<%# Eval("CategoryURL") %>.aspx"><%# Eval("CategoryName") %></a></td></tr>
        <asp:PlaceHolder ID="CatProdPlaceHolder" runat="server" />
      </table>
    </ItemTemplate>
  </asp:ListView>
  <asp:SqlDataSource ID="TopProductsDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="<%$ ConnectionStrings:CyvoRio.ProviderName %>"
    SelectCommand="SELECT p.ProductID, p.ProductName, p.ProductURL, p.ProductPrice, IFNULL(i.ProductImage, '') AS ProductImage FROM Product p JOIN ProductsTop t ON t.ProductID = p.ProductID AND t.CategoryID = 0 LEFT JOIN ProductImages i ON i.ProductID = p.ProductID AND i.ProductImageID = 1 ORDER BY p.ProductName LIMIT 10" />
  <asp:ListView ID="ProductsList" runat="server" DataSourceID="TopProductsDataSource">
    <LayoutTemplate><div id="itemPlaceholder" runat="server" /></LayoutTemplate>
    <ItemTemplate>
      <div><img src="<%# ShowImageURL(Eval("ProductImage").ToString(), Eval("ProductID").ToString(), "thumb_80_60_") %>" alt="" />
        <a href="/<%# Eval("ProductURL") %>.aspx"><%# Eval("ProductName") %></a> <%# Eval("ProductPrice", "{0:0.00}") %></div>
    </ItemTemplate>
  </asp:ListView>
  <div id="Div1" runat="server"></div>
  <div id="BottomPlaceHolder" runat="server"></div>
</asp:Content>
