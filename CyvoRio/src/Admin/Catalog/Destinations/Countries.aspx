<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Countries.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Destinations.Countries" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="CountriesGV" runat="server" DataSourceID="CountriesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="CountryName" DataNavigateUrlFields="CountryID" DataNavigateUrlFormatString="States.aspx?CountryID={0}" HeaderText="Country" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="CountriesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT CountryID, CountryName FROM Countries ORDER BY CountryName"
    InsertCommand="INSERT INTO Countries (CountryName) VALUES (@CountryName)">
    <InsertParameters>
      <asp:Parameter Name="CountryName" Type="String" />
    </InsertParameters>
  </asp:SqlDataSource>
  Country: <asp:TextBox ID="NewCountryName" runat="server" />
  <asp:Button ID="AddNew" runat="server" Text="Add" OnClick="AddNew_Click" />
</asp:Content>
