<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Option.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Options.Option" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="OptionName" runat="server" />
  Description: <asp:TextBox ID="OptionDescription" runat="server" />
  Type: <asp:Label ID="OptionTypeLabel" runat="server" />
  <asp:Button ID="UpdateButton" runat="server" Text="Update" OnClick="UpdateButton_Click1" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="OptionsValuesDataSource" AutoGenerateColumns="false">
    <Columns><asp:BoundField DataField="OptionValue" HeaderText="Values" /></Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OptionsValuesDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT OptionValueID, OptionValue FROM OptionsValues WHERE OptionID = @OptionID ORDER BY OptionValueID">
    <SelectParameters><asp:QueryStringParameter Name="OptionID" QueryStringField="OptionID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  Value: <asp:TextBox ID="ValueName" runat="server" />
  <asp:Button ID="AddValue" runat="server" Text="Add value" OnClick="AddValue_Click" />
</asp:Content>
