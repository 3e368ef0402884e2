<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Fields.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Fields.Fields" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="GetFieldsDataSource" AutoGenerateColumns="false" DataKeyNames="FieldID" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:HyperLinkField DataTextField="FieldName" DataNavigateUrlFields="FieldID" DataNavigateUrlFormatString="Field.aspx?FieldID={0}" HeaderText="Field" />
      <asp:BoundField DataField="FieldDescription" HeaderText="Description" />
      <asp:BoundField DataField="FieldTypeName" HeaderText="Type" />
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="GetFieldsDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT f.FieldID, f.FieldName, f.FieldDescription, t.FieldTypeName FROM Fields f LEFT JOIN FieldTypes t ON t.FieldTypeID = f.FieldType ORDER BY f.FieldName"
    DeleteCommand="DELETE FROM Fields WHERE FieldID = @FieldID">
    <DeleteParameters><asp:Parameter Name="FieldID" Type="Int32" /></DeleteParameters>
  </asp:SqlDataSource>
  Name: <asp:TextBox ID="FieldName" runat="server" />
  Description: <asp:TextBox ID="FieldDescription" runat="server" />
  <asp:DropDownList ID="FieldType" runat="server">
    <asp:ListItem Value="0" Text="Select a type" />
    <asp:ListItem Value="1" Text="Text" />
    <asp:ListItem Value="2" Text="CheckBox" />
    <asp:ListItem Value="3" Text="Select" />
    <asp:ListItem Value="4" Text="MultiSelect" />
  </asp:DropDownList>
  <asp:Button ID="Button1" runat="server" Text="Add field" OnClick="Button1_Click" />
</asp:Content>
