<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Tax.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Taxes.Tax" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="TaxNametb" runat="server" /><br />
  Details: <asp:TextBox ID="TaxDetailstb" runat="server" TextMode="MultiLine" /><br />
  Code: <asp:TextBox ID="TaxCodetb" runat="server" /><br />
  Registration: <asp:TextBox ID="TaxRegtb" runat="server" /><br />
  Depends on: <asp:DropDownList ID="DependsOndl" runat="server">
    <asp:ListItem Text="Shipping address" Value="False" />
    <asp:ListItem Text="Billing address" Value="True" />
  </asp:DropDownList><br />
  <asp:CheckBox ID="Enabledcb" runat="server" Text="Enabled" /><br />
  <asp:Button ID="UpdateDetailsbt" runat="server" Text="Update" OnClick="UpdateDetailsbt_Click" />
  <DBWC:DynamicControlsPlaceholder ID="DestinationsPlaceHolder" runat="server" />
  <asp:DropDownList ID="NewDestinationdd" runat="server" DataSourceID="NewDestinationsDS" DataTextField="DestionationName" DataValueField="DestinationID" OnDataBound="NewDestinationdd_DataBound" />
  <asp:SqlDataSource ID="NewDestinationsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT d.DestinationID, d.DestionationName FROM Destinations d WHERE d.DestinationID NOT IN (SELECT td.DestinationID FROM TaxesDestinations td WHERE td.TaxID = @TaxID) ORDER BY d.DestionationName">
    <SelectParameters><asp:QueryStringParameter Name="TaxID" QueryStringField="TaxID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:Button ID="AddNewDestination" runat="server" Text="Add destination" OnClick="AddNewDestination_Click" />
</asp:Content>
