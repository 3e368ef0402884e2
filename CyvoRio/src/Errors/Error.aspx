<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="CyvoRio.Errors.Error" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p>The page you asked for could not be shown.</p>
</asp:Content>
