<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Sections.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Sections.Sections" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager2" runat="server" />
  <asp:GridView ID="SectionsList" runat="server" DataSourceID="SectionsViewSource" AutoGenerateColumns="false" DataKeyNames="CategoryID">
    <Columns>
      <asp:HyperLinkField DataTextField="CategoryName" DataNavigateUrlFields="CategoryID" DataNavigateUrlFormatString="Section.aspx?SectionID={0}" HeaderText="Section" />
      <asp:HyperLinkField Text="Categories" DataNavigateUrlFields="CategoryID" DataNavigateUrlFormatString="Categories.aspx?SectionID={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SectionsViewSource" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="GetSections" SelectCommandType="StoredProcedure" />
  <asp:PlaceHolder ID="AddNewSectionPanel" runat="server">
    Name: <asp:TextBox ID="SectionName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="SectionName" ErrorMessage="*" />
    Description: <asp:TextBox ID="SectionDesc" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="SectionDesc" ErrorMessage="*" />
    <asp:UpdatePanel ID="ProductURlUpdatePanel" runat="server">
      <ContentTemplate>
        URL: <asp:TextBox ID="SectionURL" runat="server" />
        <asp:ImageButton ID="CheckURLbtn" runat="server" ImageUrl="~/Images/icons/verify.gif" CausesValidation="false" OnClick="CheckURLbtn_Click" />
        <asp:Label ID="CheckResulttb" runat="server" />
        <asp:HiddenField ID="UrlOK" runat="server" Value="0" />
        <asp:CustomValidator ID="UrlOKValidator" runat="server" />
      </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="Button1" runat="server" Text="Add section" OnClick="Button1_Click" />
  </asp:PlaceHolder>
  <asp:UpdatePanel ID="TopProductsUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="TopProductsGW" runat="server" DataSourceID="SelectedProductsDS" AutoGenerateColumns="false" DataKeyNames="ProductID">
        <Columns>
          <asp:TemplateField HeaderText="Top">
            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("IsSelected")) %>' OnCheckedChanged="CheckBox1_CheckedChanged" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="ProductName" HeaderText="Product" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="SelectedProductsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT p.ProductID, p.ProductName, t.ProductID IS NOT NULL AS IsSelected FROM Product p LEFT JOIN ProductsTop t ON t.ProductID = p.ProductID AND t.CategoryID = 0 ORDER BY p.ProductName" />
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:UpdateProgress ID="TopProductsUpdateProgess" runat="server" AssociatedUpdatePanelID="TopProductsUpdatePanel"><ProgressTemplate>Updating...</ProgressTemplate></asp:UpdateProgress>
  Top: <FCKeditorV2:FCKeditor ID="TopFCK" runat="server" />
  Bottom: <FCKeditorV2:FCKeditor ID="BottomFCK" runat="server" />
  <asp:Button ID="UpdateHomepageContent" runat="server" Text="Update homepage" CausesValidation="false" OnClick="UpdateHomepageContent_Click" />
</asp:Content>
