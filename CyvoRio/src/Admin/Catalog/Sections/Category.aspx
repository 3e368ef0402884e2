<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Category.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Sections.Category" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager2" runat="server" />
  Name: <asp:TextBox ID="CategoryName" runat="server" />
  <asp:UpdatePanel ID="ProductURlUpdatePanel" runat="server">
    <ContentTemplate>
      URL: <asp:TextBox ID="CategoryURL" runat="server" />
      <asp:ImageButton ID="CheckURLbtn" runat="server" ImageUrl="~/Images/icons/verify.gif" OnClick="CheckURLbtn_Click" />
      <asp:Label ID="CheckResulttb" runat="server" />
      <asp:HiddenField ID="UrlOK" runat="server" Value="0" />
      <asp:CustomValidator ID="UrlOKValidator" runat="server" />
    </ContentTemplate>
  </asp:UpdatePanel>
  Description: <asp:TextBox ID="CategoryDesc" runat="server" />
  Details: <textarea id="CategoryDetails" runat="server"></textarea>
  Top: <FCKeditorV2:FCKeditor ID="TopFCK" runat="server" />
  Bottom: <FCKeditorV2:FCKeditor ID="BottomFCK" runat="server" />
  <asp:CheckBox ID="CategoryAvailable" runat="server" Text="Available" />
  <asp:Button ID="UpdateDetails" runat="server" Text="Update" OnClick="UpdateDetails_Click" />
  <table>
    <tr id="ImagePanel" runat="server" visible="false">
      <td><asp:Image ID="CategImageLocation" runat="server" /> <asp:Button ID="DeleteImage" runat="server" Text="Delete image" OnClick="DeleteImage_Click" /></td>
    </tr>
    <tr>
      <td>
        <asp:FileUpload ID="ProductFile" runat="server" />
        Width: <asp:TextBox ID="CategoryWidth" runat="server" /> Height: <asp:TextBox ID="CategoryHeight" runat="server" />
        <input type="checkbox" id="CropImage" runat="server" /> Crop
        <asp:CheckBox ID="KeepOriginal" runat="server" Text="Keep original" />
        <asp:Button ID="UpdateImage" runat="server" Text="Upload image" OnClick="UpdateImage_Click" />
      </td>
    </tr>
  </table>
  <asp:UpdatePanel ID="TopProductsUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="TopProductsGW" runat="server" DataSourceID="SelectedProductsDS" AutoGenerateColumns="false" DataKeyNames="ProductID" OnRowUpdating="TopProductsGW_RowUpdating">
        <Columns>
          <asp:TemplateField HeaderText="Top">
            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("IsSelected")) %>' OnCheckedChanged="CheckBox1_CheckedChanged" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="ProductName" HeaderText="Product" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="SelectedProductsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT p.ProductID, p.ProductName, t.ProductID IS NOT NULL AS IsSelected FROM Product p JOIN ProductsCategories pc ON pc.ProductID = p.ProductID AND pc.CategoryID = @CategoryID LEFT JOIN ProductsTop t ON t.ProductID = p.ProductID AND t.CategoryID = @CategoryID ORDER BY p.ProductName">
        <SelectParameters><asp:QueryStringParameter Name="CategoryID" QueryStringField="CategoryID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdateProgress ID="TopProductsUpdateProgess" runat="server" AssociatedUpdatePanelID="TopProductsUpdatePanel"><ProgressTemplate>Updating...</ProgressTemplate></asp:UpdateProgress>
  <asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
      <asp:GridView ID="GridView1" runat="server" DataSourceID="SelectFieldsDS" AutoGenerateColumns="false">
        <Columns>
          <asp:TemplateField HeaderText="Required">
            <ItemTemplate><asp:CheckBox ID="Required" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("Required")) %>' OnCheckedChanged="UpdateCheckboxStatus" /><asp:HiddenField ID="FieldID" runat="server" Value='<%# Eval("FieldID") %>' /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="FieldName" HeaderText="Field" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="SelectFieldsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT f.FieldID, f.FieldName, IFNULL(cf.Required, 0) AS Required FROM Fields f LEFT JOIN CategoriesFields cf ON cf.FieldID = f.FieldID AND cf.CategoryID = @CategoryID ORDER BY f.FieldName">
        <SelectParameters><asp:QueryStringParameter Name="CategoryID" QueryStringField="CategoryID" Type="Int32" /></SelectParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
</asp:Content>
