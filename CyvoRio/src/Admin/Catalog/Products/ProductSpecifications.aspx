<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductSpecifications.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.ProductSpecifications" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <DBWC:DynamicControlsPlaceholder ID="CategoriesPanel" runat="server" />
  <DBWC:DynamicControlsPlaceholder ID="FieldsPanel" runat="server" />
  <DBWC:DynamicControlsPlaceholder ID="OtherFieldsPanel" runat="server" />
  <asp:DropDownList ID="OtherFieldsdd" runat="server" DataSourceID="OtherFieldsDS" DataTextField="FieldName" DataValueField="FieldID" />
  <asp:SqlDataSource ID="OtherFieldsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT f.FieldID, f.FieldName FROM Fields f WHERE f.FieldID NOT IN (SELECT pf.FieldID FROM ProductsFields pf WHERE pf.ProductID = @ProductID) ORDER BY f.FieldName">
    <SelectParameters><asp:QueryStringParameter Name="ProductID" QueryStringField="ProductID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:LinkButton ID="AddOtherFieldbtn" runat="server" Text="Add field" OnClick="AddOtherFieldbtn_Click" />
  <asp:Button ID="UpdateSpecsbtn" runat="server" Text="Update" OnClick="UpdateButton_Click" />
</asp:Content>
