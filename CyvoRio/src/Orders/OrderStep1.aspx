<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="OrderStep1.aspx.cs" Inherits="CyvoRio.Orders.OrderStep1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT op.ProductID, op.StackID, p.ProductName, op.Quantity, op.UnitPrice FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID ORDER BY op.LineID"
    DeleteCommand="DeleteProductFromOrder" DeleteCommandType="StoredProcedure">
    <SelectParameters><asp:SessionParameter Name="OrderID" SessionField="OrderID" Type="Int32" /></SelectParameters>
    <DeleteParameters><asp:SessionParameter Name="OrderID" SessionField="OrderID" Type="Int32" /><asp:Parameter Name="ProductID" Type="Int32" /><asp:Parameter Name="StackID" Type="Int32" /></DeleteParameters>
  </asp:SqlDataSource>
  <asp:GridView ID="ProductsOrderGV" runat="server" DataSourceID="ProductsOrdersDS" DataKeyNames="ProductID,StackID" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="ProductName" HeaderText="Product" />
      <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
      <asp:BoundField DataField="UnitPrice" HeaderText="Price" DataFormatString="{0:C}" />
      <asp:CommandField ShowDeleteButton="true" DeleteText="Remove" />
    </Columns>
  </asp:GridView>
  <a href="OrderStep2.aspx">Checkout</a>
</asp:Content>
