<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Mamufacturer.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Manufacturers.Manufacturer" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Name: <asp:TextBox ID="ManufacturerName" runat="server" />
  <asp:UpdatePanel ID="ProductURlUpdatePanel" runat="server">
    <ContentTemplate>
      URL: <asp:TextBox ID="ManufacturerURL" runat="server" />
      <asp:ImageButton ID="CheckURLbtn" runat="server" ImageUrl="~/Images/icons/verify.gif" OnClick="CheckURLbtn_Click" />
      <asp:Label ID="CheckResulttb" runat="server" />
      <asp:HiddenField ID="UrlOK" runat="server" Value="0" />
      <asp:CustomValidator ID="UrlOKValidator" runat="server" />
    </ContentTemplate>
  </asp:UpdatePanel>
  Details: <textarea id="ManufacturerDetails" runat="server"></textarea>
  Website: <asp:TextBox ID="ManufacturerWebsite" runat="server" />
  <asp:CheckBox ID="ManufacturerAvailable" runat="server" Text="Available" />
  <asp:Button ID="UpdateDetails" runat="server" Text="Update" OnClick="UpdateDetails_Click" />
  <table>
    <tr id="ImagePanel" runat="server" visible="false">
      <td><asp:Image ID="ManufImageLocation" runat="server" /> <asp:Button ID="DeleteImage" runat="server" Text="Delete image" OnClick="DeleteImage_Click" /></td>
    </tr>
    <tr>
      <td>
        <asp:FileUpload ID="ProductFile" runat="server" />
        Width: <asp:TextBox ID="ManufacturerWidth" runat="server" /> Height: <asp:TextBox ID="ManufacturerHeight" runat="server" />
        <input type="checkbox" id="CropImage" runat="server" /> Crop
        <asp:CheckBox ID="KeepOriginal" runat="server" Text="Keep original" />
        <asp:Button ID="UpdateImage" runat="server" Text="Upload image" OnClick="UpdateImage_Click" />
      </td>
    </tr>
  </table>
</asp:Content>
