<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Joined.aspx.cs" Inherits="CyvoRio.Users.Joined" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Label ID="JoinedStatuslbl" runat="server" />
</asp:Content>
