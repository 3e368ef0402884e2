<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="AddProduct.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Products.AddProduct" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <table>
    <tr><td>Name</td><td><asp:TextBox ID="ProductName" runat="server" /></td></tr>
    <tr><td>URL</td><td>
      <asp:UpdatePanel ID="ProductURlUpdatePanel" runat="server"><ContentTemplate>
        <asp:TextBox ID="ProductURL" runat="server" />
        <asp:ImageButton ID="CheckURLbtn" runat="server" ImageUrl="~/Images/icons/verify.gif" OnClick="CheckURLbtn_Click" CausesValidation="false" />
        <asp:Label ID="CheckResulttb" runat="server" />
        <asp:HiddenField ID="UrlOK" runat="server" Value="0" />
        <asp:CustomValidator ID="UrlOKValidator" runat="server" />
      </ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr><td>Code</td><td><asp:TextBox ID="ProductCode" runat="server" /></td></tr>
    <tr><td>Categories</td><td>
      <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
        <asp:CheckBoxList ID="CategoriesCheckBoxList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="CategoriesCheckBoxList_SelectedIndexChanged" />
        <asp:LinkButton ID="ExpandTree" runat="server" Text="Expand" OnClick="ExpandTree_Click" CausesValidation="false" />
        <asp:LinkButton ID="LinkButton1" runat="server" Text="Collapse" OnClick="LinkButton1_Click" CausesValidation="false" />
        <asp:TreeView ID="CategoriesTreeView" runat="server" ShowCheckBoxes="All" />
        <asp:Button ID="UpdateCategories" runat="server" Text="Update categories" OnClick="UpdateCategories_Click" CausesValidation="false" />
      </ContentTemplate></asp:UpdatePanel>
    </td></tr>
    <tr><td>Manufacturer</td><td>
      <asp:DropDownList ID="ManufDropDown" runat="server" DataSourceID="ManufaDataSource" DataTextField="ManufacturerName" DataValueField="ManufacturerID" />
      <ajaxToolkit:ListSearchExtender ID="ManufDropDown_ListSearchExtender" runat="server" TargetControlID="ManufDropDown" />
      <asp:SqlDataSource ID="ManufaDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" SelectCommand="GetManufacturers" SelectCommandType="StoredProcedure" />
    </td></tr>
    <tr><td>Price</td><td><asp:TextBox ID="BasePrice" runat="server" /></td></tr>
    <tr><td>Minimum order</td><td><asp:TextBox ID="MinOrder" runat="server" Text="1" />
      <ajaxToolkit:NumericUpDownExtender ID="MinOrder_NumericUpDownExtender" runat="server" TargetControlID="MinOrder" /></td></tr>
    <tr><td>Comision</td><td><asp:TextBox ID="Comision" runat="server" /></td></tr>
    <tr><td>List price</td><td>
      <asp:CheckBox ID="ListPriceEnable" runat="server" AutoPostBack="true" OnCheckedChanged="ListPriceEnable_CheckedChanged" />
      <asp:TextBox ID="ListPriceValue" runat="server" Enabled="false" /></td></tr>
    <tr><td>Description</td><td><FCKeditorV2:FCKeditor ID="BigDescription" runat="server" /></td></tr>
    <tr><td>Short description</td><td><textarea id="SmallDesc" runat="server"></textarea></td></tr>
  </table>
  <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
    <table>
      <tr><td>Hide when not in stock</td><td><asp:CheckBox ID="HideNotInStock" runat="server" /></td></tr>
      <tr><td>Track inventory</td><td><asp:CheckBox ID="TRackInventory" runat="server" /></td></tr>
      <tr><td>When out of stock</td><td><asp:DropDownList ID="StockActionList" runat="server">
        <asp:ListItem Value="0">Keep selling</asp:ListItem>
        <asp:ListItem Value="1">Stop selling</asp:ListItem>
      </asp:DropDownList></td></tr>
      <tr><td>Special until</td><td id="calltd" runat="server">
        <asp:CheckBox ID="SpecialProducts" runat="server" AutoPostBack="true" OnCheckedChanged="SpecialProducts_CheckedChanged" />
        <asp:TextBox ID="SpecialProductsUntil" runat="server" Enabled="false" />
        <ajaxToolkit:CalendarExtender ID="SpecialProductsCall" runat="server" TargetControlID="SpecialProductsUntil" />
        <asp:ImageButton ID="SpecProdCalImg" runat="server" CausesValidation="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="SpecialProductsUntil" Enabled="false" Text="*" />
      </td></tr>
      <tr><td>Available</td><td><asp:CheckBox ID="ProductIsAvailable" runat="server" Checked="true" /></td></tr>
      <tr><td>Hidden</td><td><asp:CheckBox ID="ProductIsHIdden" runat="server" /></td></tr>
      <tr><td>Returnable</td><td>
        <asp:CheckBox ID="ReturnableProduct" runat="server" AutoPostBack="true" OnCheckedChanged="ReturnableProduct_CheckedChanged" />
        <asp:TextBox ID="ReturnableDays" runat="server" Enabled="false" /></td></tr>
      <tr><td>Modified</td><td><asp:TextBox ID="ModifiedDate" runat="server" />
        <ajaxToolkit:CalendarExtender ID="ModifiedCalExtender" runat="server" TargetControlID="ModifiedDate" />
        <asp:ImageButton ID="ModImgUrl" runat="server" CausesValidation="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ModifiedDate" Text="*" /></td></tr>
      <tr><td>Created</td><td><asp:TextBox ID="CreatedDate" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CreatedCalExtender" runat="server" TargetControlID="CreatedDate" />
        <asp:ImageButton ID="CreatedImgUrl" runat="server" CausesValidation="false" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="CreatedDate" Text="*" /></td></tr>
    </table>
  </ContentTemplate></asp:UpdatePanel>
  <asp:Button ID="Button1" runat="server" Text="Add product" OnClick="SubmitButton_Click" />
</asp:Content>
