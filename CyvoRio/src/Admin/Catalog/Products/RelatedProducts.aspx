<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="RelatedProducts.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.RelatedProducts" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <table>
    <tr><td><asp:Label ID="Label1" runat="server" Text="Free products" />
      <asp:LinkButton ID="ToogleAddFreeProduct" runat="server" Text="Add" OnClick="ToogleAddFreeProduct_Click" /></td></tr>
    <tr><td><DBWC:DynamicControlsPlaceholder ID="FreeProductsPanel" runat="server" /></td></tr>
    <tr id="AddFreeProductPanel" runat="server" visible="false"><td>
      Name: <asp:TextBox ID="NewProductNameSearch" runat="server" />
      Code: <asp:TextBox ID="NewProductCodeSearch" runat="server" />
      <asp:LinkButton ID="SearchNewProduct" runat="server" Text="Search" OnClick="SearchNewProduct_Click" />
      <asp:GridView ID="NewProductsGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductID" DataSourceID="SearchNewProductDS" Enabled="false" OnSelectedIndexChanged="NewProductsGrid_SelectedIndexChanged">
        <Columns>
          <asp:BoundField DataField="ProductName" HeaderText="Name" />
          <asp:BoundField DataField="ProductCode" HeaderText="Code" />
          <asp:CommandField ShowSelectButton="true" SelectText="Add" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="SearchNewProductDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT ProductID, ProductName, ProductCode FROM Product WHERE 1 = 0">
        <SelectParameters><asp:Parameter Name="ProductCode" /><asp:Parameter Name="ProductName" /></SelectParameters>
      </asp:SqlDataSource>
    </td></tr>
    <tr><td><asp:Label ID="Label2" runat="server" Text="Related products" />
      <asp:LinkButton ID="ToogleRelatedProductsSearch" runat="server" Text="Add" OnClick="ToogleRelatedProductsSearch_Click" /></td></tr>
    <tr><td><DBWC:DynamicControlsPlaceholder ID="RelatedProductsPanel" runat="server" /></td></tr>
    <tr id="NewRelatedProductSearchPanel" runat="server" visible="false"><td>
      Name: <asp:TextBox ID="NewRelatedNameSearch" runat="server" />
      Code: <asp:TextBox ID="NewRelatedCodeSearch" runat="server" />
      <asp:LinkButton ID="NewRelatedSearch" runat="server" Text="Search" OnClick="NewRelatedSearch_Click" />
      <asp:GridView ID="RelatedSearchGV" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductID" DataSourceID="RelatedSearchDS" Enabled="false" OnSelectedIndexChanged="RelatedSearchGV_SelectedIndexChanged">
        <Columns>
          <asp:BoundField DataField="ProductName" HeaderText="Name" />
          <asp:BoundField DataField="ProductCode" HeaderText="Code" />
          <asp:CommandField ShowSelectButton="true" SelectText="Add" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="RelatedSearchDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT ProductID, ProductName, ProductCode FROM Product WHERE 1 = 0">
        <SelectParameters><asp:Parameter Name="ProductCode" /><asp:Parameter Name="ProductName" /></SelectParameters>
      </asp:SqlDataSource>
    </td></tr>
  </table>
</asp:Content>
