<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Field.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Fields.Field" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="FieldName" runat="server" />
  Description: <asp:TextBox ID="FieldDescription" runat="server" />
  Type: <asp:Label ID="FieldTypeLabel" runat="server" />
  <asp:Button ID="UpdateButton" runat="server" Text="Update" OnClick="UpdateButton_Click" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="FieldsValuesDataSource" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="FieldValue" HeaderText="Values" /></Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="FieldsValuesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT FieldValueID, FieldValue FROM FieldsValues WHERE FieldID = @FieldID ORDER BY FieldValueID">
    <SelectParameters><asp:QueryStringParameter Name="FieldID" QueryStringField="FieldID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  Value: <asp:TextBox ID="ValueName" runat="server" />
  <asp:Button ID="AddValue" runat="server" Text="Add value" OnClick="AddValue_Click" />
</asp:Content>
