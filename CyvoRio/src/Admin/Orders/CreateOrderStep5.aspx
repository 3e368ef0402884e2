<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CreateOrderStep5.aspx.cs" Inherits="CyvoRio.Admin.Orders.CreateOrderStep5" %>
<%@ Register Src="~/Controls/Orders/PaymentForm.ascx" TagName="PaymentForm" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <uc:PaymentForm ID="PaymentFormUC" runat="server" />
</asp:Content>
