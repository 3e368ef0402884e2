<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CreateOrderStep1.aspx.cs" Inherits="CyvoRio.Admin.Orders.CreateOrderStep1" %>
<%@ Register Src="~/Admin/Controls/Orders/Combination.ascx" TagName="Combination" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Order <asp:Label ID="OrderIDlbl" runat="server" />
  <asp:UpdatePanel ID="ProductsOrderPanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
      <asp:GridView ID="ProductsOrderGV" runat="server" DataSourceID="ProductsOrdersDS" DataKeyNames="ProductID,StackID" AutoGenerateColumns="false" OnDataBound="ProductsOrderGV_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Product"><ItemTemplate><%# Eval("ProductName") %>
            <asp:LinkButton ID="ViewProductDetailslkb" runat="server" Text="Details" OnClick="ViewProductDetails_Click" />
            <asp:LinkButton ID="Updatebtn" runat="server" Text="Remove" OnClick="Updatebtn_Click" />
            <asp:Panel ID="OrderProductDetails" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
          <asp:BoundField DataField="UnitPrice" HeaderText="Price" DataFormatString="{0:C}" />
          <asp:BoundField DataField="DiscountedValue" HeaderText="Discount" DataFormatString="{0:C}" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="ProductsOrdersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT op.ProductID, op.StackID, p.ProductName, op.Quantity, op.UnitPrice, op.DiscountedValue FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID WHERE op.OrderID = @OrderID ORDER BY op.LineID">
        <SelectParameters><asp:QueryStringParameter Name="OrderID" QueryStringField="OrderID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
      <asp:LinkButton ID="NextSteplkb" runat="server" Text="Next step" OnClick="NextSteplkb_Click" />
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdatePanel ID="ProductsSearchPanel" runat="server">
    <ContentTemplate>
      <asp:LinkButton ID="ToogleFilter" runat="server" Text="Show/Hide filter" OnClick="ToogleFilter_Click" />
      <asp:PlaceHolder ID="FiltersPanel" runat="server">
        Name: <asp:TextBox ID="ProductNameFilter" runat="server" />
        Code: <asp:TextBox ID="ProductCodeFilter" runat="server" />
        Manufacturer: <asp:DropDownList ID="ManufDropDown" runat="server" />
        <ajaxToolkit:ListSearchExtender ID="ManufDropDown_ListSearchExtender" runat="server" TargetControlID="ManufDropDown" />
        Per page: <asp:DropDownList ID="PerPagedd" runat="server">
          <asp:ListItem>10</asp:ListItem>
          <asp:ListItem>25</asp:ListItem>
          <asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
        <asp:LinkButton ID="Searchbtn" runat="server" Text="Search" OnClick="Searchbtn_Click" />
        <asp:LinkButton ID="Clear" runat="server" Text="Clear" OnClick="Clear_Click" />
        <br />
        <asp:LinkButton ID="ExpandTree" runat="server" Text="Expand" OnClick="ExpandTree_Click" />
        <asp:LinkButton ID="ColapseAll" runat="server" Text="Collapse" OnClick="ColapseAll_Click" />
        <asp:LinkButton ID="RebindCategories" runat="server" Text="Reload" OnClick="RebindCategories_Click" />
        <asp:TreeView ID="CategoriesTreeView" runat="server" ShowCheckBoxes="All" />
      </asp:PlaceHolder>
      <asp:GridView ID="ProductsGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" DataKeyNames="ProductID"
        OnSelectedIndexChanged="ProductsGrid_SelectedIndexChanged" OnSorting="ProductsGrid_Sorting" OnPageIndexChanging="ProductsGrid_PageIndexChanging">
        <Columns>
          <asp:BoundField DataField="ProductID" HeaderText="ID" SortExpression="ProductID" />
          <asp:BoundField DataField="ProductName" HeaderText="Name" SortExpression="ProductName" />
          <asp:BoundField DataField="ProductCode" HeaderText="Code" SortExpression="ProductCode" />
          <asp:BoundField DataField="ProductPrice" HeaderText="Price" SortExpression="ProductPrice" />
          <asp:CommandField ShowSelectButton="true" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="ProductsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" EnableViewState="false" />
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdatePanel ID="ProductConfigurationUpdatePanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
      <asp:LinkButton ID="AddThisProduct" runat="server" Text="Add to order" Visible="false" OnClick="AddThisProduct_Click" />
      <asp:LinkButton ID="CloseProduct" runat="server" Text="Close" Visible="false" OnClick="CloseProduct_Click" />
      <uc:Combination ID="ProductConfiguration" runat="server" />
    </ContentTemplate>
  </asp:UpdatePanel>
</asp:Content>
