<%@ Page Language="C#" MasterPageFile="~/Users/Users.master" AutoEventWireup="true" CodeBehind="ViewOrder.aspx.cs" Inherits="CyvoRio.Users.ViewOrder" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Label ID="OrderIDlbl" runat="server" />
  <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT op.ProductID, op.StackID, p.ProductName, op.Quantity, op.UnitPrice, op.ProductTax, op.PriceWithTaxes, op.FinalPrice FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID ORDER BY op.LineID">
    <SelectParameters><asp:Parameter Name="OrderID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:UpdatePanel ID="ProductsOrderPanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
      <asp:GridView ID="ProductsOrderGV" runat="server" DataSourceID="ProductsOrdersDS" DataKeyNames="ProductID,StackID" AutoGenerateColumns="false">
        <Columns>
          <asp:TemplateField HeaderText="Product"><ItemTemplate><%# Eval("ProductName") %>
            <asp:LinkButton ID="ViewProductDetailslkb" runat="server" Text="Details" OnClick="ViewProductDetails_Click" />
            <asp:Panel ID="OrderProductDetails" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
          <asp:BoundField DataField="UnitPrice" HeaderText="Price" DataFormatString="{0:C}" />
          <asp:BoundField DataField="ProductTax" HeaderText="Tax" DataFormatString="{0:C}" />
          <asp:BoundField DataField="FinalPrice" HeaderText="Total" DataFormatString="{0:C}" />
        </Columns>
      </asp:GridView>
    </ContentTemplate>
  </asp:UpdatePanel>
  <table>
    <tr><td>Base total</td><td><asp:Label ID="BaseTotallbl" runat="server" /></td></tr>
    <tr><td>Discount</td><td><asp:Label ID="DiscountTotallbl" runat="server" /></td></tr>
    <tr><td>Taxes</td><td><asp:Label ID="TaxesTotallbl" runat="server" /></td></tr>
    <tr><td>Subtotal</td><td><asp:Label ID="Subtotallbl" runat="server" /></td></tr>
    <tr><td>Shipping method</td><td><asp:Label ID="ShippingMethodlbl" runat="server" /></td></tr>
    <tr><td>Weight</td><td><asp:Label ID="Wightlbl" runat="server" /></td></tr>
    <tr><td>Shipping cost</td><td><asp:Label ID="ShippingCostlbl" runat="server" /></td></tr>
    <tr><td>Shipping discount</td><td><asp:Label ID="ShippingDiscountlbl" runat="server" /></td></tr>
    <tr><td>Shipping tax</td><td><asp:Label ID="ShippingTaxlbl" runat="server" /></td></tr>
    <tr><td>Shipping total</td><td><asp:Label ID="ShippingTotallbl" runat="server" /></td></tr>
    <tr><td>Taxes on order</td><td><asp:Label ID="OveralTaxeslbl" runat="server" /></td></tr>
    <tr><td>Final price</td><td><asp:Label ID="FinalPricelbl" runat="server" /></td></tr>
    <tr><td>Status</td><td><asp:Label ID="OrderStatus" runat="server" /></td></tr>
    <tr><td>State</td><td><asp:Label ID="OrderState" runat="server" /></td></tr>
  </table>
  <asp:SqlDataSource ID="PaymentMethodsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT p.PaymentID, p.PaymentName FROM Payments p WHERE p.PaymentAvailable = 1 ORDER BY p.PaymentName" />
  <table id="PaymentTable" runat="server">
    <tr><td>Payment <asp:DropDownList ID="PaymentMethodsDD" runat="server" DataSourceID="PaymentMethodsDS" DataTextField="PaymentName" DataValueField="PaymentID" AutoPostBack="true" OnSelectedIndexChanged="PaymentMethodsDD_SelectedIndexChanged" />
      <asp:Button ID="ProceedToPaymentbtn" runat="server" Text="Proceed to payment" Visible="false" OnClick="ProceedToPaymentbtn_Click" /></td></tr>
  </table>
</asp:Content>
