<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="States.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Destinations.States" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <h2><asp:Label ID="CountryNamelbl" runat="server" /></h2>
  <asp:GridView ID="StatesGV" runat="server" DataSourceID="StatesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="StateName" DataNavigateUrlFields="StateID" DataNavigateUrlFormatString="Cities.aspx?StateID={0}" HeaderText="State" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="StatesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT StateID, StateName FROM States WHERE CountryID = @CountryID ORDER BY StateName"
    InsertCommand="INSERT INTO States (CountryID, StateName) VALUES (@CountryID, @StateName)">
    <SelectParameters>
      <asp:QueryStringParameter Name="CountryID" QueryStringField="CountryID" Type="Int32" />
    </SelectParameters>
    <InsertParameters>
      <asp:QueryStringParameter Name="CountryID" QueryStringField="CountryID" Type="Int32" />
      <asp:Parameter Name="StateName" Type="String" />
    </InsertParameters>
  </asp:SqlDataSource>
  State: <asp:TextBox ID="NewStateName" runat="server" />
  <asp:Button ID="AddNew" runat="server" Text="Add" OnClick="AddNew_Click" />
</asp:Content>
