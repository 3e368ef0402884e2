<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Categories.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Sections.Categories" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:DropDownList ID="SectionsDD" runat="server" AutoPostBack="true" DataSourceID="SectionsDS" DataTextField="CategoryName" DataValueField="CategoryID"
    AppendDataBoundItems="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" OnDataBound="SectionsDD_DataBound">
    <asp:ListItem Value="0" Text="Select a section" />
  </asp:DropDownList>
  <asp:SqlDataSource ID="SectionsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="GetSections" SelectCommandType="StoredProcedure" />
  <asp:TreeView ID="CategoriesTreeView" runat="server" OnSelectedNodeChanged="CategoriesTreeView_SelectedNodeChanged" />
  <asp:HyperLink ID="ViewProducts" runat="server" Text="View products" />
  <asp:HyperLink ID="EditCategory" runat="server" Text="Edit category" />
  <asp:HyperLink ID="EditSpecifications" runat="server" Text="Edit specifications" />
  <asp:HyperLink ID="RearangeCategories" runat="server" Text="Rearange categories" />
  <asp:Label ID="SelectedCategoryName" runat="server" />
  Name: <asp:TextBox ID="CategoryName" runat="server" />
  URL: <asp:TextBox ID="CategoryURL" runat="server" />
  <asp:ImageButton ID="CheckURLbtn" runat="server" ImageUrl="~/Images/icons/verify.gif" OnClick="CheckURLbtn_Click" />
  <asp:Label ID="CheckResulttb" runat="server" />
  <asp:HiddenField ID="UrlOK" runat="server" Value="0" />
  Description: <asp:TextBox ID="CategoryDesc" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="Add category" OnClick="Button1_Click" />
</asp:Content>
