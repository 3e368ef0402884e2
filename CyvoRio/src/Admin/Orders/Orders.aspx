<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Orders.aspx.cs" Inherits="CyvoRio.Admin.Orders.Orders" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="OrdersGW" runat="server" DataSourceID="OrdersDS" DataKeyNames="OrderID" AutoGenerateColumns="false" AutoGenerateEditButton="true"
    OnRowDataBound="OrdersGW_RowDataBound" OnRowUpdating="OrdersGW_RowUpdating">
    <Columns>
      <asp:BoundField DataField="OrderID" HeaderText="ID" ReadOnly="true" />
      <asp:BoundField DataField="FullName" HeaderText="Customer" ReadOnly="true" />
      <asp:BoundField DataField="Email" HeaderText="Email" ReadOnly="true" />
      <asp:BoundField DataField="SubmissionDate" HeaderText="Date" ReadOnly="true" />
      <asp:BoundField DataField="FinalPrice" HeaderText="Total" ReadOnly="true" DataFormatString="{0:C}" />
      <asp:TemplateField HeaderText="State">
        <ItemTemplate><%# GarlaRix.AdminOrders.GetOrderStateName(Eval("OrderState").ToString()) %></ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="OrderStateDD" runat="server">
            <asp:ListItem Value="0">Pending</asp:ListItem>
            <asp:ListItem Value="1">Completed</asp:ListItem>
            <asp:ListItem Value="2">Waiting for payment</asp:ListItem>
            <asp:ListItem Value="3">Finalised</asp:ListItem>
            <asp:ListItem Value="4">Payment needs approval</asp:ListItem>
          </asp:DropDownList>
        </EditItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><%# Eval("OrderStatusName") %></ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="OrderStatusDD" runat="server" DataSourceID="OrderStatusesDS" DataTextField="OrderStatusName" DataValueField="OrderStatusID" />
        </EditItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT o.OrderID, o.FullName, o.Email, o.SubmissionDate, o.FinalPrice, o.OrderState, o.OrderStatusID, s.OrderStatusName FROM Orders o LEFT JOIN OrderStatuses s ON s.OrderStatusID = o.OrderStatusID ORDER BY o.OrderID DESC"
    UpdateCommand="UPDATE Orders SET OrderStatusID = @OrderStatusID, OrderState = @OrderState WHERE OrderID = @OrderID">
    <UpdateParameters>
      <asp:Parameter Name="OrderStatusID" Type="Int32" />
      <asp:Parameter Name="OrderState" Type="Int16" />
      <asp:Parameter Name="OrderID" Type="Int32" />
    </UpdateParameters>
  </asp:SqlDataSource>
  <asp:SqlDataSource ID="OrderStatusesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT OrderStatusID, OrderStatusName FROM OrderStatuses ORDER BY OrderStatusID" />
</asp:Content>
