<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Category.aspx.cs" Inherits="CyvoRio.Categories.Category" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:PlaceHolder ID="CategoryPlaceHolder" runat="server" />
</asp:Content>
