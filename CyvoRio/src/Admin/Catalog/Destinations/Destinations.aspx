<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Destinations.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Destinations.Destinations" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="DestinationsGV" runat="server" DataSourceID="DestinationsDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="DestionationName" DataNavigateUrlFields="DestinationID" DataNavigateUrlFormatString="Destination.aspx?DestinationID={0}" HeaderText="Destination" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="DestinationsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT DestinationID, DestionationName FROM Destinations ORDER BY DestionationName" />
  Destination: <asp:TextBox ID="NewDestinationName" runat="server" />
  <asp:Button ID="AddNewDestination" runat="server" Text="Add" OnClick="AddNewDestination_Click" />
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
