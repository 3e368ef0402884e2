<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Taxes.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Taxes.Taxes" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="TaxesGV" runat="server" DataSourceID="TaxesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="TaxName" DataNavigateUrlFields="TaxID" DataNavigateUrlFormatString="Tax.aspx?TaxID={0}" HeaderText="Tax" />
      <asp:BoundField DataField="TaxCode" HeaderText="Code" />
      <asp:CheckBoxField DataField="Taxavailable" HeaderText="Enabled" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="TaxesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT TaxID, TaxName, TaxCode, Taxavailable FROM Taxes ORDER BY TaxName" />
  Tax: <asp:TextBox ID="NewTaxName" runat="server" />
  <asp:Button ID="AddNewTaxName" runat="server" Text="Add" OnClick="AddNewTaxName_Click" />
  <asp:GridView ID="OrderTaxesGV" runat="server" DataSourceID="OrderTaxesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="TaxName" HeaderText="Order tax" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OrderTaxesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT t.TaxID, t.TaxName FROM OveralTaxes o JOIN Taxes t ON t.TaxID = o.TaxID ORDER BY t.TaxName" />
</asp:Content>
