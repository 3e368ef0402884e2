<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Activate.aspx.cs" Inherits="CyvoRio.Tools.Activate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Label ID="Resultlbl" runat="server" />
</asp:Content>
