<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Supliers.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Supliers.Supliers" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:LinkButton ID="ToogleFilter" runat="server" Text="Filter" />
  Name: <asp:TextBox ID="SuplierNameFilter" runat="server" />
  Company: <asp:TextBox ID="SuplierCompanyFilter" runat="server" />
  <asp:LinkButton ID="SubmitFilter" runat="server" Text="Search" OnClick="SubmitFilter_Click" />
  <asp:GridView ID="SupliersGV" runat="server" DataSourceID="SupliersDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="SuplierName" DataNavigateUrlFields="SuplierID" DataNavigateUrlFormatString="Suplier.aspx?SuplierID={0}" HeaderText="Suplier" />
      <asp:BoundField DataField="SuplierCompany" HeaderText="Company" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SupliersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT SuplierID, SuplierName, SuplierCompany FROM Supliers">
    <SelectParameters></SelectParameters>
  </asp:SqlDataSource>
  Name: <asp:TextBox ID="NewSuplierName" runat="server" />
  <asp:Button ID="AddSuplier" runat="server" Text="Add suplier" OnClick="AddSuplier_Click" />
</asp:Content>
