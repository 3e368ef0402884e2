<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductOthers.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.ProductOthers" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <table>
    <tr><td>Enable comments</td><td><asp:CheckBox ID="EnableCommentscb" runat="server" Checked="true" /></td></tr>
    <tr><td>Web page</td><td><asp:TextBox ID="ProductWebpagetb" runat="server" /></td></tr>
    <tr><td>Additional page</td><td><asp:TextBox ID="AditionalPagetb" runat="server" /></td></tr>
    <tr><td>File</td><td><asp:FileUpload ID="ProductFilefu" runat="server" />
      <asp:Label ID="ProductFileName" runat="server" Visible="false" />
      <asp:LinkButton ID="ViewFilelb" runat="server" Text="View" Visible="false" OnClick="ViewFilelb_Click" />
      <asp:LinkButton ID="DeleteProductFilelb" runat="server" Text="Delete" Visible="false" OnClick="DeleteProductFilelb_Click" /></td></tr>
    <tr><td>Private info</td><td><asp:TextBox ID="PrivateInfotb" runat="server" TextMode="MultiLine" /></td></tr>
  </table>
  <asp:Button ID="Update" runat="server" Text="Update" OnClick="Update_Click" />
</asp:Content>
