<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Manufacturer.aspx.cs" Inherits="CyvoRio.Manufacturers.Manufacturer" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:PlaceHolder ID="CategoryPlaceHolder" runat="server" />
</asp:Content>
