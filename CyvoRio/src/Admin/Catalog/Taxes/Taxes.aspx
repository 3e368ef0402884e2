<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Taxes.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Taxes.Taxes" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="TaxesGV" runat="server" DataSourceID="TaxesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="TaxName" DataNavigateUrlFields="TaxID" DataNavigateUrlFormatString="Tax.aspx?TaxID={0}" HeaderText="Tax" />
      <asp:BoundField DataField="TaxCode" HeaderText="Code" />
      <asp:CheckBoxField DataField="Taxavailable" HeaderText="Enabled" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="TaxesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT TaxID, TaxName, TaxCode, Taxavailable FROM Taxes ORDER BY TaxName" />
  Tax: <asp:TextBox ID="NewTaxName" runat="server" />
  <asp:Button ID="AddNewTaxName" runat="server" Text="Add" OnClick="AddNewTaxName_Click" />
  <asp:GridView ID="OrderTaxesGV" runat="server" DataSourceID="OrderTaxesDS" DataKeyNames="TaxID" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="TaxName" HeaderText="Order tax" />
      <asp:CommandField ShowDeleteButton="true" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OrderTaxesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT t.TaxID, t.TaxName FROM OveralTaxes o JOIN Taxes t ON t.TaxID = o.TaxID ORDER BY t.TaxName"
    InsertCommand="INSERT IGNORE INTO OveralTaxes (TaxID) VALUES (@TaxID)" DeleteCommand="DELETE FROM OveralTaxes WHERE TaxID = @TaxID">
    <InsertParameters><asp:ControlParameter Name="TaxID" ControlID="OrderTaxDD" PropertyName="SelectedValue" Type="Int32" /></InsertParameters>
    <DeleteParameters><asp:Parameter Name="TaxID" Type="Int32" /></DeleteParameters>
  </asp:SqlDataSource>
  Order tax: <asp:DropDownList ID="OrderTaxDD" runat="server" DataSourceID="TaxesDS" DataTextField="TaxName" DataValueField="TaxID" />
  <asp:Button ID="AddOrderTax" runat="server" Text="Add order tax" OnClick="AddOrderTax_Click" />
</asp:Content>
