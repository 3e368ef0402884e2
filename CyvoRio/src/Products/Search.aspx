<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="CyvoRio.Products.Search" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:LinkButton ID="ToogleSearchlkb" runat="server" Text="Advanced search" OnClick="ToogleSearchlkb_Click" />
  <table id="SearchTable" runat="server">
    <tr><td>Search for</td><td><asp:TextBox ID="SearchTermtb" runat="server" />
      <asp:Button ID="Searchbtn" runat="server" Text="Search" OnClick="Searchbtn_Click" /></td></tr>
    <tr><td></td><td><asp:CheckBox ID="SearchInAllcb" runat="server" Text="Search in all categories" AutoPostBack="true" OnCheckedChanged="SearchInAllcb_CheckedChanged" /></td></tr>
    <tr><td></td><td>
      <asp:TreeView ID="CategoriesTreeView" runat="server" ShowCheckBoxes="All">
        <DataBindings><asp:TreeNodeBinding DataMember="Category" TextField="Name" ValueField="CategoryId" /></DataBindings>
      </asp:TreeView>
    </td></tr>
  </table>
  <asp:PlaceHolder ID="SearchResultsHolder" runat="server" />
</asp:Content>
