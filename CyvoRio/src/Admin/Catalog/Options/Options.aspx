<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Options.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Options.Options" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="GetFieldsDataSource" AutoGenerateColumns="false" DataKeyNames="OptionID" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:HyperLinkField DataTextField="OptionName" DataNavigateUrlFields="OptionID" DataNavigateUrlFormatString="Option.aspx?OptionID={0}" HeaderText="Option" />
      <asp:BoundField DataField="OptionDescription" HeaderText="Description" />
      <asp:BoundField DataField="FieldTypeName" HeaderText="Type" />
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="GetFieldsDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT o.OptionID, o.OptionName, o.OptionDescription, t.FieldTypeName FROM Options o LEFT JOIN FieldTypes t ON t.FieldTypeID = o.OptionType ORDER BY o.OptionName"
    DeleteCommand="DELETE FROM Options WHERE OptionID = @OptionID">
    <DeleteParameters><asp:Parameter Name="OptionID" Type="Int32" /></DeleteParameters>
  </asp:SqlDataSource>
  Name: <asp:TextBox ID="OptionName" runat="server" />
  Description: <asp:TextBox ID="OptionDescription" runat="server" />
  <asp:DropDownList ID="OptionType" runat="server" DataSourceID="GetValueTypesDataSource" DataTextField="FieldTypeName" DataValueField="FieldTypeID" />
  <asp:SqlDataSource ID="GetValueTypesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT FieldTypeID, FieldTypeName FROM FieldTypes ORDER BY FieldTypeID" />
  <asp:Button ID="Button1" runat="server" Text="Add option" OnClick="Button1_Click" />
</asp:Content>
