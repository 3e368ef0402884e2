<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Variants.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Variants.Variants" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="GetFieldsDataSource" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="VariantName" DataNavigateUrlFields="VariantID" DataNavigateUrlFormatString="Variant.aspx?VariantID={0}" HeaderText="Variant" />
      <asp:BoundField DataField="VariantDescription" HeaderText="Description" />
      <asp:BoundField DataField="FieldTypeName" HeaderText="Type" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="GetFieldsDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT v.VariantID, v.VariantName, v.VariantDescription, t.FieldTypeName FROM Variants v LEFT JOIN FieldTypes t ON t.FieldTypeID = v.VariantType ORDER BY v.VariantName" />
  Name: <asp:TextBox ID="VariantName" runat="server" />
  Description: <asp:TextBox ID="VariantDescription" runat="server" />
  <asp:DropDownList ID="VariantType" runat="server" DataSourceID="GetValueTypesDataSource" DataTextField="FieldTypeName" DataValueField="FieldTypeID" />
  <asp:SqlDataSource ID="GetValueTypesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT FieldTypeID, FieldTypeName FROM FieldTypes ORDER BY FieldTypeID" />
  <asp:Button ID="Button1" runat="server" Text="Add variant" OnClick="Button1_Click" />
</asp:Content>
