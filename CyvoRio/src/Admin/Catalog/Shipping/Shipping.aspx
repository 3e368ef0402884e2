<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Shipping.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Shipping.Shipping" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="ShippingMethodtb" runat="server" /><br />
  Details: <asp:TextBox ID="ShippingDetailstb" runat="server" TextMode="MultiLine" /><br />
  Delivery time: <asp:TextBox ID="DeliveryTimetb" runat="server" /><br />
  Weight limit up: <asp:TextBox ID="WightLimitUptb" runat="server" /><br />
  Weight limit down: <asp:TextBox ID="WightLimitDowntb" runat="server" /><br />
  Rate calculation: <asp:DropDownList ID="RateCalculation" runat="server" DataSourceID="ShippingServicesDS" DataTextField="ShippingServiceName" DataValueField="ShippingServiceID" />
  <asp:SqlDataSource ID="ShippingServicesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT ShippingServiceID, ShippingServiceName FROM ShippingServices ORDER BY ShippingServiceName" /><br />
  Destination: <asp:DropDownList ID="Destinationdd" runat="server" DataSourceID="DestinationsDS" DataTextField="DestionationName" DataValueField="DestinationID" AppendDataBoundItems="true">
    <asp:ListItem Text="All destinations" Value="0" />
  </asp:DropDownList>
  <asp:SqlDataSource ID="DestinationsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT DestinationID, DestionationName FROM Destinations ORDER BY DestionationName" /><br />
  Taxes: <asp:ListBox ID="TaxesListBox" runat="server" DataSourceID="TaxesDS" DataTextField="TaxName" DataValueField="TaxID" SelectionMode="Multiple" />
  <asp:SqlDataSource ID="TaxesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT TaxID, TaxName FROM Taxes ORDER BY TaxName" /><br />
  <asp:CheckBox ID="Availablecb" runat="server" Text="Available" /><br />
  <asp:Button ID="Update" runat="server" Text="Update" OnClick="Update_Click" />
  <asp:Panel ID="DependenciesPanel" runat="server">
    <asp:GridView ID="CostsGV" runat="server" DataSourceID="Shipping_Methods_CostsDS" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="CostLimit" HeaderText="Price more than" />
        <asp:BoundField DataField="ShippingDiscount" HeaderText="Shipping discount" />
      </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="Shipping_Methods_CostsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
      SelectCommand="SELECT CostID, CostLimit, ShippingDiscount FROM ShippingMethodsCosts WHERE ShippingID = @ShippingID ORDER BY CostLimit"
      InsertCommand="INSERT INTO ShippingMethodsCosts (ShippingID, CostLimit, ShippingDiscount) VALUES (@ShippingID, @CostLimit, @ShippingDiscount)">
      <SelectParameters><asp:QueryStringParameter Name="ShippingID" QueryStringField="ShippingID" Type="Int32" /></SelectParameters>
      <InsertParameters>
        <asp:QueryStringParameter Name="ShippingID" QueryStringField="ShippingID" Type="Int32" />
        <asp:Parameter Name="CostLimit" Type="Decimal" />
        <asp:Parameter Name="ShippingDiscount" Type="Decimal" />
      </InsertParameters>
    </asp:SqlDataSource>
    Price more than: <asp:TextBox ID="PriceMoreThantb" runat="server" />
    Discount: <asp:TextBox ID="PriceDiscountValue" runat="server" />
    <asp:LinkButton ID="AddCostDependecy" runat="server" Text="Add" OnClick="AddCostDependecy_Click" />
    <asp:GridView ID="WeightGV" runat="server" DataSourceID="WeightDS" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="AboveLimit" HeaderText="Weight above" />
        <asp:BoundField DataField="ShippingPrice" HeaderText="Shipping price" />
      </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="WeightDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
      SelectCommand="SELECT WeightID, AboveLimit, ShippingPrice FROM ShippingMethodsWeights WHERE ShippingID = @ShippingID ORDER BY AboveLimit"
      InsertCommand="INSERT INTO ShippingMethodsWeights (ShippingID, AboveLimit, ShippingPrice) VALUES (@ShippingID, @AboveLimit, @ShippingPrice)">
      <SelectParameters><asp:QueryStringParameter Name="ShippingID" QueryStringField="ShippingID" Type="Int32" /></SelectParameters>
      <InsertParameters>
        <asp:QueryStringParameter Name="ShippingID" QueryStringField="ShippingID" Type="Int32" />
        <asp:Parameter Name="AboveLimit" Type="Decimal" />
        <asp:Parameter Name="ShippingPrice" Type="Decimal" />
      </InsertParameters>
    </asp:SqlDataSource>
    Weight above: <asp:TextBox ID="AboveLimit" runat="server" />
    Price: <asp:TextBox ID="WeightCost" runat="server" />
    <asp:LinkButton ID="AddWeightDependecy" runat="server" Text="Add" OnClick="AddWeightDependecy_Click" />
  </asp:Panel>
</asp:Content>
