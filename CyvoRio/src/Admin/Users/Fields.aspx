<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Fields.aspx.cs" Inherits="CyvoRio.Admin.Users.Fields" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="GetFieldsDataSource" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="FieldName" DataNavigateUrlFields="FieldID" DataNavigateUrlFormatString="Field.aspx?FieldID={0}" HeaderText="Field" />
      <asp:BoundField DataField="FieldDescription" HeaderText="Description" />
      <asp:BoundField DataField="FieldTypeName" HeaderText="Type" />
      <asp:TemplateField HeaderText="Location"><ItemTemplate><%# GetFieldType(Eval("FieldLocation").ToString()) %></ItemTemplate></asp:TemplateField>
      <asp:CheckBoxField DataField="FieldRequired" HeaderText="Required" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="GetFieldsDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT f.FieldID, f.FieldName, f.FieldDescription, t.FieldTypeName, f.FieldLocation, f.FieldRequired FROM UserFields f LEFT JOIN FieldTypes t ON t.FieldTypeID = f.FieldType ORDER BY f.FieldName" />
  Name: <asp:TextBox ID="FieldName" runat="server" />
  Description: <asp:TextBox ID="FieldDescription" runat="server" />
  <asp:CheckBox ID="FieldRequiredtb" runat="server" Text="Required" />
  <asp:DropDownList ID="FieldLocationdd" runat="server">
    <asp:ListItem Value="0">Contact information</asp:ListItem>
    <asp:ListItem Value="1">Billing address</asp:ListItem>
    <asp:ListItem Value="2">Shipping address</asp:ListItem>
    <asp:ListItem Value="3">Shipping and Billing address</asp:ListItem>
  </asp:DropDownList>
  <asp:DropDownList ID="FieldType" runat="server" DataSourceID="GetFieldsTypesDataSource" DataTextField="FieldTypeName" DataValueField="FieldTypeID" />
  <asp:SqlDataSource ID="GetFieldsTypesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT FieldTypeID, FieldTypeName FROM FieldTypes WHERE FieldTypeID <= 3 ORDER BY FieldTypeID" />
  <asp:Button ID="Button1" runat="server" Text="Add field" OnClick="Button1_Click" />
</asp:Content>
