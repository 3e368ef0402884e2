<%@ Page Language="C#" MasterPageFile="~/Users/Users.master" AutoEventWireup="true" CodeBehind="CreateOrderStep5.aspx.cs" Inherits="CyvoRio.Users.CreateOrderStep5" %>
<%@ Register Src="~/Controls/Orders/PaymentForm.ascx" TagName="PaymentForm" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <uc:PaymentForm ID="PaymentFormUC" runat="server" />
</asp:Content>
