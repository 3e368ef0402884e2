<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="RemoveNewsletter.aspx.cs" Inherits="CyvoRio.Tools.RemoveNewsletter" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  Email: <asp:TextBox ID="Emailtb" runat="server" />
  <asp:Button ID="Removebtn" runat="server" Text="Unsubscribe" OnClick="Removebtn_Click" />
  <asp:Label ID="Resultlbl" runat="server" />
</asp:Content>
