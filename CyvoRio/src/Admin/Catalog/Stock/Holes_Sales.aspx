<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Holes_Sales.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Stock.HolesSales" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <asp:GridView ID="WholesalesGV" runat="server" AutoGenerateColumns="false" DataSourceID="WholesalesDS">
    <Columns>
      <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
      <asp:TemplateField HeaderText="Reduction"><ItemTemplate><%# Eval("Reduction") %> <%# ShowReductionType(Eval("ReductionType").ToString()) %></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="WholesalesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT w.Quantity, w.Reduction, w.ReductionType FROM ProductsWholesale w WHERE w.ProductID = @ProductID ORDER BY w.Quantity">
    <SelectParameters><asp:QueryStringParameter Name="ProductID" QueryStringField="ProductID" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  Quantity: <asp:TextBox ID="Quantitytb" runat="server" />
  Reduction: <asp:TextBox ID="Reductiontb" runat="server" />
  <asp:DropDownList ID="ReductionTypedd" runat="server">
    <asp:ListItem Value="0">$</asp:ListItem>
    <asp:ListItem Value="1">%</asp:ListItem>
  </asp:DropDownList>
  <asp:LinkButton ID="AddValue" runat="server" Text="Add" OnClick="AddValue_Click" />
</asp:Content>
