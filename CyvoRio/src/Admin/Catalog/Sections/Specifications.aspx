<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Specifications.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Sections.Specifications" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:PlaceHolder ID="SpecCatPlaceHolder" runat="server" />
  Group: <asp:TextBox ID="NewSpecCatName" runat="server" />
  <asp:Button ID="AddNewCat" runat="server" Text="Add group" OnClick="AddNewCat_Click" />
</asp:Content>
