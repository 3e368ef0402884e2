<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Image.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Others.Image" %>
<table>
  <tr><td><asp:FileUpload ID="FileUpload" runat="server" />
    <asp:Button ID="DoUpload" runat="server" Text="Upload" OnClick="DoUpload_Click" />
    <asp:HiddenField ID="ProductIDhf" runat="server" /><asp:HiddenField ID="ImageIDhf" runat="server" /></td></tr>
  <tr id="ImagePanel" runat="server" visible="false"><td>
    <asp:Image ID="Imageimg" runat="server" Visible="false" />
    <asp:LinkButton ID="DeleteImagetbn" runat="server" Text="Delete" Visible="false" OnClick="DeleteImagetbn_Click" /></td></tr>
</table>
