<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Cities.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Destinations.Cities" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <h2><a href="States.aspx?CountryID=<%= countryID %>"><asp:Label ID="CountryNamelbl" runat="server" /></a> / <asp:Label ID="StateNamelbl" runat="server" /></h2>
  <asp:GridView ID="CitiesGV" runat="server" DataSourceID="CitiesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="CityName" HeaderText="City" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="CitiesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT CityID, CityName FROM Cities WHERE StateID = @StateID ORDER BY CityName"
    InsertCommand="INSERT INTO Cities (StateID, CityName) VALUES (@StateID, @CityName)">
    <SelectParameters>
      <asp:QueryStringParameter Name="StateID" QueryStringField="StateID" Type="Int32" />
    </SelectParameters>
    <InsertParameters>
      <asp:QueryStringParameter Name="StateID" QueryStringField="StateID" Type="Int32" />
      <asp:Parameter Name="CityName" Type="String" />
    </InsertParameters>
  </asp:SqlDataSource>
  City: <asp:TextBox ID="NewCityName" runat="server" />
  <asp:Button ID="AddNew" runat="server" Text="Add" OnClick="AddNew_Click" />
</asp:Content>
