<%@ Page Language="C#" MasterPageFile="~/Users/Users.master" AutoEventWireup="true" CodeBehind="Orders.aspx.cs" Inherits="CyvoRio.Users.Orders" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:SqlDataSource ID="OrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT o.OrderID, o.SubmissionDate, o.FinalPrice, o.OrderState FROM Orders o WHERE o.UserID = @UserID ORDER BY o.OrderID DESC">
    <SelectParameters><asp:SessionParameter Name="UserID" SessionField="UserID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:GridView ID="OrdersDataList" runat="server" DataSourceID="OrdersDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="OrderID" HeaderText="Order" />
      <asp:BoundField DataField="SubmissionDate" HeaderText="Date" />
      <asp:BoundField DataField="FinalPrice" HeaderText="Total" DataFormatString="{0:C}" />
      <asp:TemplateField><ItemTemplate><%# GetViewOrderLink(Eval("OrderID").ToString(), Eval("OrderState").ToString()) %></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
</asp:Content>
