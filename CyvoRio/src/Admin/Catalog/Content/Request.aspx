<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Request.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Content.Request" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="Statuslbl" runat="server" /><br />
  Name: <asp:TextBox ID="DestNametb" runat="server" /><br />
  Email: <asp:TextBox ID="DestEmailtb" runat="server" /><br />
  Subject: <asp:TextBox ID="Subjecttb" runat="server" /><br />
  Question: <asp:TextBox ID="Questiontb" runat="server" TextMode="MultiLine" /><br />
  <asp:Label ID="OtherInfo" runat="server" /><br />
  Response: <FCKeditorV2:FCKeditor ID="Responsetb" runat="server" />
  <asp:Button ID="SendResponse" runat="server" Text="Send response" OnClick="SendResponse_Click" />
</asp:Content>
