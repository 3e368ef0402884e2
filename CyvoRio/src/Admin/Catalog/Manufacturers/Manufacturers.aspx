<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Manufacturers.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Manufacturers.Manufacturers" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:GridView ID="ManufacturersList" runat="server" DataSourceID="ManufacturersViewSource" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="ManufacturerName" DataNavigateUrlFields="ManufacturerID" DataNavigateUrlFormatString="Manufacturer.aspx?ManufacturerID={0}" HeaderText="Manufacturer" />
      <asp:BoundField DataField="ManufacturerURL" HeaderText="URL" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="ManufacturersViewSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT ManufacturerID, ManufacturerName, ManufacturerURL FROM Manufacturers ORDER BY ManufacturerName" />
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
  <asp:Button ID="Button1" runat="server" Text="Add manufacturer" OnClick="Button1_Click" />
</asp:Content>
