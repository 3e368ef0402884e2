<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Discounts.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Discounts.Discounts" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Table runat="server">
    <asp:TableRow ID="ErrorMessageTableRow" runat="server" Visible="false"><asp:TableCell>The discount was saved.</asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:GridView ID="GridDiscountsGW" runat="server" DataSourceID="DiscountsDS" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
    <Columns>
      <asp:BoundField DataField="DiscountID" HeaderText="ID" />
      <asp:TemplateField HeaderText="Discount">
        <ItemTemplate><asp:HiddenField ID="DiscountTypeID" runat="server" Value='<%# Eval("DiscountTypeID") %>' /><%# Eval("DiscountName") %></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="DiscountCode" HeaderText="Code" />
      <asp:BoundField DataField="DiscountType" HeaderText="Type" />
      <asp:BoundField DataField="DiscountStartDate" HeaderText="From" />
      <asp:BoundField DataField="DiscountEndDate" HeaderText="To" />
      <asp:CheckBoxField DataField="DiscountActive" HeaderText="Active" />
      <asp:ButtonField CommandName="Select" Text="Edit" />
      <asp:HyperLinkField Text="History" DataNavigateUrlFields="DiscountID" DataNavigateUrlFormatString="DiscountHistory.aspx?DiscountID={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="DiscountsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT d.DiscountID, d.DiscountName, d.DiscountCode, d.DiscountTypeID, t.DiscountType, d.DiscountStartDate, d.DiscountEndDate, d.DiscountActive FROM Discounts d LEFT JOIN DiscountTypes t ON t.DiscountTypeID = d.DiscountTypeID ORDER BY d.DiscountID DESC" />
  Name: <asp:TextBox ID="NewDiscountName" runat="server" />
  Code: <asp:TextBox ID="NewDiscountCode" runat="server" />
  Type: <asp:DropDownList ID="NewDiscountType" runat="server" DataSourceID="DiscountTypesDS" DataTextField="DiscountType" DataValueField="DiscountTypeID" />
  <asp:SqlDataSource ID="DiscountTypesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT DiscountTypeID, DiscountType FROM DiscountTypes ORDER BY DiscountTypeID" />
  <asp:DropDownList ID="NewDiscountedType" runat="server">
    <asp:ListItem Text="%" Value="False" />
    <asp:ListItem Text="$" Value="True" />
  </asp:DropDownList>
  <asp:Button ID="AddNewDiscount" runat="server" Text="Add" OnClick="AddNewDiscount_Click" />
</asp:Content>
