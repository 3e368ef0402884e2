<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductImages.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.ProductImages" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <table>
    <tr><td>Primary image</td><td><asp:FileUpload ID="FileUploadPrimary" runat="server" />
      <asp:Button ID="UploadPrimarybtn" runat="server" Text="Upload" OnClick="UploadPrimarybtn_Click" /></td></tr>
    <tr id="primaryImagePanel" runat="server" visible="false"><td colspan="2">
      <asp:Image ID="PrimaryImageimg" runat="server" Visible="false" />
      <asp:LinkButton ID="DeletePrimaryImagetbn" runat="server" Text="Delete" Visible="false" OnClick="DeletePrimaryImagetbn_Click" /></td></tr>
    <tr><td>Other image</td><td><asp:FileUpload ID="FileUploadSecondary" runat="server" />
      <asp:Button ID="UploadSecondarybtn" runat="server" Text="Upload" OnClick="UploadSecondarybtn_Click" /></td></tr>
  </table>
  <DBWC:DynamicControlsPlaceholder ID="ImagesPanel" runat="server" />
</asp:Content>
