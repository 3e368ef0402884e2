<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Destination.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Destinations.Destination" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2><asp:Label ID="DestinationNamelbl" runat="server" /></h2>
  <asp:UpdatePanel ID="CountriesUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:UpdateProgress ID="CountriesUpdatePanelProgress" runat="server" AssociatedUpdatePanelID="CountriesUpdatePanel"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
      <table><tr>
        <td><asp:ListBox ID="CountriesSource" runat="server" DataSourceID="CountriesSourceDS" DataTextField="CountryName" DataValueField="CountryID" SelectionMode="Multiple" /></td>
        <td>
          <asp:Button ID="AddAllCountries" runat="server" Text="&gt;&gt;" OnClick="AddAllCountries_Click" /><br />
          <asp:Button ID="AddCountries" runat="server" Text="&gt;" OnClick="AddCountries_Click" /><br />
          <asp:Button ID="RemoveCountries" runat="server" Text="&lt;" OnClick="RemoveCountries_Click" /><br />
          <asp:Button ID="RemoveAllCountries" runat="server" Text="&lt;&lt;" OnClick="RemoveAllCountries_Click" /><br />
          <asp:Button ID="UpdateCountries" runat="server" Text="Update countries" OnClick="UpdateCountries_Click" />
        </td>
        <td><asp:ListBox ID="CountiresDest" runat="server" DataSourceID="SelectedCountries" DataTextField="CountryName" DataValueField="CountryID" SelectionMode="Multiple" /></td>
      </tr></table>
      <asp:SqlDataSource ID="CountriesSourceDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT c.CountryID, c.CountryName FROM Countries c WHERE c.CountryID NOT IN (SELECT dc.CountryID FROM DestinationsCountries dc WHERE dc.DestinationID = @DestinationID) ORDER BY c.CountryName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
      <asp:SqlDataSource ID="SelectedCountries" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT c.CountryID, c.CountryName FROM Countries c JOIN DestinationsCountries dc ON dc.CountryID = c.CountryID WHERE dc.DestinationID = @DestinationID ORDER BY c.CountryName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdatePanel ID="UpdateStatesPanel" runat="server">
    <ContentTemplate>
      <asp:UpdateProgress ID="UpdateStatesPanelProgress" runat="server" AssociatedUpdatePanelID="UpdateStatesPanel"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
      <table><tr>
        <td><asp:ListBox ID="StatesSource" runat="server" DataSourceID="StatesSourceDS" DataTextField="StateName" DataValueField="StateID" SelectionMode="Multiple" /></td>
        <td>
          <asp:Button ID="AddAllStates" runat="server" Text="&gt;&gt;" OnClick="AddAllStates_Click" /><br />
          <asp:Button ID="AddSelected" runat="server" Text="&gt;" OnClick="AddSelected_Click" /><br />
          <asp:Button ID="RemoveSelected" runat="server" Text="&lt;" OnClick="RemoveSelected_Click" /><br />
          <asp:Button ID="RemoveAllStates" runat="server" Text="&lt;&lt;" OnClick="RemoveAllStates_Click" /><br />
          <asp:Button ID="UpdateStates" runat="server" Text="Update states" OnClick="UpdateStates_Click" />
        </td>
        <td><asp:ListBox ID="SelectedStates" runat="server" DataSourceID="SelectedStatesDS" DataTextField="StateName" DataValueField="StateID" SelectionMode="Multiple" /></td>
      </tr></table>
      <asp:SqlDataSource ID="StatesSourceDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT s.StateID, s.StateName FROM States s JOIN DestinationsCountries dc ON dc.CountryID = s.CountryID WHERE dc.DestinationID = @DestinationID AND s.StateID NOT IN (SELECT ds.StateID FROM DestinationsStates ds WHERE ds.DestinationID = @DestinationID) ORDER BY s.StateName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
      <asp:SqlDataSource ID="SelectedStatesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT s.StateID, s.StateName FROM States s JOIN DestinationsStates ds ON ds.StateID = s.StateID WHERE ds.DestinationID = @DestinationID ORDER BY s.StateName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdatePanel ID="CitiesUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:LinkButton ID="ToogleCities" runat="server" Text="Cities" OnClick="ToogleCities_Click" />
      <asp:UpdateProgress ID="CitiesUpdatePanelProgress" runat="server" AssociatedUpdatePanelID="CitiesUpdatePanel"><ProgressTemplate>...</ProgressTemplate></asp:UpdateProgress>
      <table id="CitiesPanel" runat="server" visible="false"><tr>
        <td><asp:ListBox ID="CitiesAvailable" runat="server" DataTextField="CityName" DataValueField="CityID" SelectionMode="Multiple" /></td>
        <td>
          <asp:Button ID="AddAllCities" runat="server" Text="&gt;&gt;" OnClick="AddAllCities_Click" /><br />
          <asp:Button ID="AddCities" runat="server" Text="&gt;" OnClick="AddCities_Click" /><br />
          <asp:Button ID="RemoveCities" runat="server" Text="&lt;" OnClick="RemoveCities_Click" /><br />
          <asp:Button ID="RemoveAllCities" runat="server" Text="&lt;&lt;" OnClick="RemoveAllCities_Click" /><br />
          <asp:Button ID="UpdateCities" runat="server" Text="Update cities" OnClick="UpdateCities_Click" />
        </td>
        <td><asp:ListBox ID="CitiesSelected" runat="server" DataTextField="CityName" DataValueField="CityID" SelectionMode="Multiple" /></td>
      </tr></table>
      <asp:SqlDataSource ID="CitiesAvailableDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT c.CityID, c.CityName FROM Cities c WHERE DestinationHasState(@DestinationID, c.StateID) AND c.CityID NOT IN (SELECT dc.CityID FROM DestinationsCities dc WHERE dc.DestinationID = @DestinationID) ORDER BY c.CityName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
      <asp:SqlDataSource ID="CitiesSelectedDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT c.CityID, c.CityName FROM Cities c JOIN DestinationsCities dc ON dc.CityID = c.CityID WHERE dc.DestinationID = @DestinationID ORDER BY c.CityName">
        <SelectParameters><asp:QueryStringParameter Name="DestinationID" QueryStringField="DestinationID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
  Name: <asp:TextBox ID="DestinationName" runat="server" /><br />
  Zip codes: <asp:TextBox ID="ZipCodestb" runat="server" TextMode="MultiLine" /><br />
  Cities: <asp:TextBox ID="Citiestb" runat="server" TextMode="MultiLine" /><br />
  Addresses: <asp:TextBox ID="Addressestb" runat="server" TextMode="MultiLine" /><br />
  <asp:Button ID="SubmitAll" runat="server" Text="Save" OnClick="SubmitAll_Click" />
</asp:Content>
