<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Payments.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Payment.Payments" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="PaymentsGV" runat="server" DataSourceID="PaymentsDS" DataKeyNames="PaymentID" AutoGenerateColumns="false" AutoGenerateEditButton="true">
    <Columns>
      <asp:BoundField DataField="PaymentName" HeaderText="Payment" ReadOnly="true" />
      <asp:BoundField DataField="PaymentDesc" HeaderText="Description" />
      <asp:CheckBoxField DataField="PaymentAvailable" HeaderText="Available" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="PaymentsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT PaymentID, PaymentName, PaymentDesc, PaymentAvailable FROM Payments ORDER BY PaymentName"
    UpdateCommand="UPDATE Payments SET PaymentDesc = @PaymentDesc, PaymentAvailable = @PaymentAvailable WHERE PaymentID = @PaymentID">
    <UpdateParameters>
      <asp:Parameter Name="PaymentDesc" Type="String" />
      <asp:Parameter Name="PaymentAvailable" Type="Boolean" />
      <asp:Parameter Name="PaymentID" Type="Int32" />
    </UpdateParameters>
  </asp:SqlDataSource>
</asp:Content>
