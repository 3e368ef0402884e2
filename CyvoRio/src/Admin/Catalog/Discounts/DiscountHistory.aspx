<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="DiscountHistory.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Discounts.DiscountHistory" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2><asp:Label ID="DiscountNamelbl" runat="server" /></h2>
  <asp:GridView ID="DiscountsHistoryGV" runat="server" DataSourceID="DiscountsDS" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="OrderID" HeaderText="Order" />
      <asp:BoundField DataField="FullName" HeaderText="Customer" />
      <asp:BoundField DataField="SubmissionDate" HeaderText="Date" />
      <asp:BoundField DataField="OveralDiscount" HeaderText="Discount" />
      <asp:TemplateField HeaderText="Details"><ItemTemplate><%# GetStringPart(Eval("DiscountDetails")) %></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="DiscountsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT OrderID, FullName, SubmissionDate, OveralDiscount, DiscountDetails FROM Orders WHERE DiscountID = @DiscountID ORDER BY OrderID DESC">
    <SelectParameters><asp:QueryStringParameter Name="DiscountID" QueryStringField="DiscountID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
