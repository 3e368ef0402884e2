<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="UserOrders.aspx.cs" Inherits="CyvoRio.Admin.Orders.UserOrders" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="OrdersGW" runat="server" DataSourceID="OrdersDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="OrderID" HeaderText="ID" />
      <asp:BoundField DataField="SubmissionDate" HeaderText="Date" />
      <asp:BoundField DataField="FinalPrice" HeaderText="Total" DataFormatString="{0:C}" />
      <asp:TemplateField HeaderText="State">
        <ItemTemplate><%# GarlaRix.AdminOrders.GetOrderStateName(Eval("OrderState").ToString()) %></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="OrderStatusName" HeaderText="Status" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT o.OrderID, o.SubmissionDate, o.FinalPrice, o.OrderState, s.OrderStatusName FROM Orders o LEFT JOIN OrderStatuses s ON s.OrderStatusID = o.OrderStatusID WHERE o.UserID = @UserID ORDER BY o.OrderID DESC">
    <SelectParameters>
      <asp:QueryStringParameter Name="UserID" QueryStringField="UserID" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
