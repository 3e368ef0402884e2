<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="ResetPassword.aspx.cs" Inherits="CyvoRio.Tools.ResetPassword" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  New password: <asp:TextBox ID="Passwordtb" runat="server" TextMode="Password" />
  <asp:Button ID="Savebtn" runat="server" Text="Save" OnClick="Savebtn_Click" />
  <asp:Label ID="Resultlbl" runat="server" />
</asp:Content>
