<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Products.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.Products" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:Label ID="FilterTitlelbl" runat="server" Text="Filter" />
  <asp:LinkButton ID="ToogleFilter" runat="server" Text="Show/Hide" OnClick="ToogleFilter_Click" />
  <asp:Panel ID="FiltersPanel" runat="server">
    Name: <asp:TextBox ID="ProductNameFilter" runat="server" />
    Code: <asp:TextBox ID="ProductCodeFilter" runat="server" />
    Manufacturer: <asp:DropDownList ID="ManufDropDown" runat="server" />
    <ajaxToolkit:ListSearchExtender ID="ManufDropDown_ListSearchExtender" runat="server" TargetControlID="ManufDropDown" />
    Per page: <asp:DropDownList ID="PerPagedd" runat="server">
      <asp:ListItem>10</asp:ListItem>
      <asp:ListItem>25</asp:ListItem>
      <asp:ListItem>50</asp:ListItem>
      <asp:ListItem>100</asp:ListItem>
    </asp:DropDownList>
    <asp:LinkButton ID="Searchbtn" runat="server" Text="Search" OnClick="Searchbtn_Click" />
    <asp:LinkButton ID="Clear" runat="server" Text="Clear" OnClick="Clear_Click" />
    <br />
    <asp:LinkButton ID="ExpandTree" runat="server" Text="Expand" OnClick="ExpandTree_Click" />
    <asp:LinkButton ID="ColapseAll" runat="server" Text="Collapse" OnClick="ColapseAll_Click" />
    <asp:LinkButton ID="RebindCategories" runat="server" Text="Reload" OnClick="RebindCategories_Click" />
    <asp:TreeView ID="CategoriesTreeView" runat="server" ShowCheckBoxes="All" />
  </asp:Panel>
  <asp:GridView ID="ProductsGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" DataKeyNames="ProductID">
    <Columns>
      <asp:BoundField DataField="ProductID" HeaderText="ID" />
      <asp:TemplateField HeaderText="Name"><ItemTemplate><a href='Product.aspx?ProductID=<%# Eval("ProductID") %>'><%# Eval("ProductName") %></a></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="ProductCode" HeaderText="Code" />
      <asp:BoundField DataField="ProductURL" HeaderText="URL" />
      <asp:BoundField DataField="ProductPrice" HeaderText="Price" />
      <asp:BoundField DataField="ProductComision" HeaderText="Comision" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="ProductsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" OnLoad="ProductsDS_Load">
    <SelectParameters><asp:Parameter Name="ProductName" /></SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
