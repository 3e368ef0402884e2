<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Suplier.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Supliers.Suplier" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  Name: <asp:TextBox ID="SuplierNametb" runat="server" />
  Company: <asp:TextBox ID="SuplierCompany" runat="server" />
  Address: <asp:TextBox ID="SuplierAddress" runat="server" />
  E-mail: <asp:TextBox ID="SuplierEmail" runat="server" />
  Details: <asp:TextBox ID="SuplierDetails" runat="server" TextMode="MultiLine" />
  <asp:Button ID="Submit" runat="server" Text="Update" OnClick="Submit_Click" />
</asp:Content>
