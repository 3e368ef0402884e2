<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CreateOrderStep3.aspx.cs" Inherits="CyvoRio.Admin.Orders.CreateOrderStep3" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Order <asp:Label ID="OrderIDlbl" runat="server" />
  <asp:UpdatePanel ID="ProductsOrderPanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="ProductsOrderGV" runat="server" DataKeyNames="ProductID,StackID" AutoGenerateColumns="false">
        <Columns>
          <asp:TemplateField HeaderText="Product"><ItemTemplate><%# Eval("ProductName") %>
            <asp:LinkButton ID="ViewProductDetailslkb" runat="server" Text="Details" OnClick="ViewProductDetails_Click" />
            <asp:Panel ID="OrderProductDetails" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
          <asp:BoundField DataField="UnitPrice" HeaderText="Price" DataFormatString="{0:C}" />
          <asp:BoundField DataField="DiscountedValue" HeaderText="Discount" DataFormatString="{0:C}" />
          <asp:BoundField DataField="ProductTax" HeaderText="Tax" DataFormatString="{0:C}" />
          <asp:BoundField DataField="PriceWithTaxes" HeaderText="With taxes" DataFormatString="{0:C}" />
          <asp:BoundField DataField="FinalPrice" HeaderText="Total" DataFormatString="{0:C}" />
        </Columns>
      </asp:GridView>
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT op.ProductID, op.StackID, p.ProductName, op.Quantity, p.ProductBaseWeight, op.DiscountedValue, op.UnitPrice, op.ProductTax, op.PriceWithTaxes, op.FinalPrice FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID ORDER BY op.LineID">
    <SelectParameters><asp:QueryStringParameter Name="OrderID" QueryStringField="OrderID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <table>
    <tr><td>Base total</td><td><asp:Label ID="BaseTotallbl" runat="server" /></td></tr>
    <tr><td>Discount</td><td><asp:Label ID="DiscountTotallbl" runat="server" /></td></tr>
    <tr><td>Taxes</td><td><asp:Label ID="TaxesTotallbl" runat="server" /></td></tr>
    <tr><td>Subtotal</td><td><asp:Label ID="Subtotallbl" runat="server" /></td></tr>
    <tr><td>Weight</td><td><asp:Label ID="Wightlbl" runat="server" /></td></tr>
    <tr><td>Shipping method</td><td><asp:DropDownList ID="ShippingMethodsdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ShippingMethodsdd_SelectedIndexChanged" /></td></tr>
    <tr><td>Shipping cost</td><td><asp:Label ID="ShippingCostlbl" runat="server" /></td></tr>
    <tr><td>Shipping discount</td><td><asp:Label ID="ShippingDiscountlbl" runat="server" /></td></tr>
    <tr><td>Shipping tax</td><td><asp:Label ID="ShippingTaxlbl" runat="server" /></td></tr>
    <tr><td>Shipping total</td><td><asp:Label ID="ShippingTotallbl" runat="server" /></td></tr>
    <tr><td>Taxes on order</td><td><asp:PlaceHolder ID="OveralTaxesPanel" runat="server" /><asp:Label ID="OveralTaxeslbl" runat="server" /></td></tr>
    <tr><td>Discount</td><td><asp:DropDownList ID="AvailableUserDiscountsDD" runat="server" DataSourceID="AvailableUserDiscountsDS" DataTextField="DiscountName" DataValueField="DiscountID" OnDataBound="AvailableUserDiscountsDD_DataBound" />
      <asp:Button ID="UpdateUsersDiscountsbtn" runat="server" Text="Apply" OnClick="UpdateUsersDiscountsbtn_Click" />
      <asp:Label ID="DiscountInfolbl" runat="server" /> <asp:Label ID="DiscountAffectedlbl" runat="server" /> <asp:Label ID="OveralDiscountlbl" runat="server" /></td></tr>
    <tr><td>Discount code</td><td><asp:TextBox ID="NewDiscounttb" runat="server" /> <asp:Button ID="AddNewDiscountbtn" runat="server" Text="Add" OnClick="AddNewDiscountbtn_Click" /></td></tr>
    <tr><td>Final price</td><td><asp:Label ID="FinalPricelbl" runat="server" /></td></tr>
  </table>
  <asp:SqlDataSource ID="AvailableUserDiscountsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT 0 AS DiscountID, 'No discount' AS DiscountName UNION ALL SELECT d.DiscountID, d.DiscountName FROM DiscountsUsers du JOIN Discounts d ON d.DiscountID = du.DiscountID WHERE du.UserID = @UserID">
    <SelectParameters><asp:Parameter Name="UserID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:Button ID="Button1" runat="server" Text="Refresh" />
  <asp:LinkButton ID="NextSteplkb" runat="server" Text="Next step" OnClick="NextSteplkb_Click" />
</asp:Content>
