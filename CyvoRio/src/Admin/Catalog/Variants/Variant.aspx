<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Variant.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Variants.Variant" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="VariantName" runat="server" />
  Description: <asp:TextBox ID="VariantDescription" runat="server" />
  Type: <asp:Label ID="VariantTypeLabel" runat="server" />
  <asp:Button ID="UpdateButton" runat="server" Text="Update" OnClick="UpdateButton_Click1" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="VariantsValuesDataSource" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="VariantValue" HeaderText="Values" /></Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="VariantsValuesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT VariantValueID, VariantValue FROM VariantsValues WHERE VariantID = @VariantID ORDER BY VariantValueID">
    <SelectParameters><asp:QueryStringParameter Name="VariantID" QueryStringField="VariantID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  Value: <asp:TextBox ID="ValueName" runat="server" />
  <asp:Button ID="AddValue" runat="server" Text="Add value" OnClick="AddValue_Click" />
</asp:Content>
