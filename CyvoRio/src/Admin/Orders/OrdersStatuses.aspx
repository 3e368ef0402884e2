<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="OrdersStatuses.aspx.cs" Inherits="CyvoRio.Admin.Orders.OrdersStatuses" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="OrdersStatusesGW" runat="server" DataSourceID="OrdersStatusesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="OrderStatusID" HeaderText="ID" />
      <asp:BoundField DataField="OrderStatusName" HeaderText="Status" />
      <asp:BoundField DataField="OrderStatusDetails" HeaderText="Details" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OrdersStatusesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT OrderStatusID, OrderStatusName, OrderStatusDetails FROM OrderStatuses ORDER BY OrderStatusID"
    InsertCommand="INSERT INTO OrderStatuses (OrderStatusName, OrderStatusDetails) VALUES (@OrderStatusName, @OrderStatusDetails)">
    <InsertParameters>
      <asp:Parameter Name="OrderStatusName" />
      <asp:Parameter Name="OrderStatusDetails" />
    </InsertParameters>
  </asp:SqlDataSource>
  Name: <asp:TextBox ID="StatusNametb" runat="server" />
  <asp:RequiredFieldValidator ID="StatusNametbValidator" runat="server" ControlToValidate="StatusNametb" ErrorMessage="*" />
  Details: <asp:TextBox ID="StatusDesctb" runat="server" />
  <asp:RequiredFieldValidator ID="StatusDesctbValidator" runat="server" ControlToValidate="StatusDesctb" ErrorMessage="*" />
  <asp:Button ID="AddNewStatusbtn" runat="server" Text="Add" OnClick="AddNewStatusbtn_Click" />
</asp:Content>
