<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductVariants.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.ProductVariants" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <asp:GridView ID="VariantsGrid" runat="server" AutoGenerateColumns="false" DataKeyNames="VariantID" DataSourceID="VariantsDS" OnSelectedIndexChanged="VariantsGrid_SelectedIndexChanged">
    <Columns>
      <asp:BoundField DataField="VariantName" HeaderText="Variant" />
      <asp:CommandField ShowSelectButton="true" SelectText="Add" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="VariantsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT v.VariantID, v.VariantName FROM Variants v WHERE v.VariantID NOT IN (SELECT pv.VariantID FROM ProductsVariants pv WHERE pv.ProductID = @ProductID) ORDER BY v.VariantName">
    <SelectParameters><asp:QueryStringParameter Name="ProductID" QueryStringField="ProductID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <DBWC:DynamicControlsPlaceholder ID="VariantsPanel" runat="server" />
  <asp:GridView ID="OptionsGV" runat="server" AutoGenerateColumns="false" DataKeyNames="OptionID" DataSourceID="OptionsDS" OnSelectedIndexChanged="OptionsGrid_SelectedIndexChanged">
    <Columns>
      <asp:BoundField DataField="OptionName" HeaderText="Option" />
      <asp:CommandField ShowSelectButton="true" SelectText="Add" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OptionsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT o.OptionID, o.OptionName FROM Options o WHERE o.OptionID NOT IN (SELECT po.OptionID FROM ProductsOptions po WHERE po.ProductID = @ProductID) ORDER BY o.OptionName">
    <SelectParameters><asp:QueryStringParameter Name="ProductID" QueryStringField="ProductID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <DBWC:DynamicControlsPlaceholder ID="OptionsPanel" runat="server" />
</asp:Content>
