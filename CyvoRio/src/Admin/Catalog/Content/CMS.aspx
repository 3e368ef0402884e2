<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="CMS.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Content.CMS" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="PagesGW" runat="server" DataSourceID="PagesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="PageTitle" DataNavigateUrlFields="PageID" DataNavigateUrlFormatString="CMSPage.aspx?PageID={0}" HeaderText="Page" />
      <asp:BoundField DataField="PageURL" HeaderText="URL" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="PagesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT PageID, PageTitle, PageURL FROM Pages ORDER BY PageTitle" />
  Title: <asp:TextBox ID="PageNametb" runat="server" />
  <asp:RequiredFieldValidator ID="PageNametbValidator" runat="server" ControlToValidate="PageNametb" ErrorMessage="*" /><br />
  URL: <asp:TextBox ID="PageURLrb" runat="server" />
  <asp:RequiredFieldValidator ID="PageURLrbValidator" runat="server" ControlToValidate="PageURLrb" ErrorMessage="*" /><br />
  Description: <asp:TextBox ID="PageDesctb" runat="server" />
  <asp:RequiredFieldValidator ID="PageDesctbValidator" runat="server" ControlToValidate="PageDesctb" ErrorMessage="*" /><br />
  <asp:Button ID="AddNewPagebtn" runat="server" Text="Add page" OnClick="AddNewPagebtn_Click" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="TemplatesDS" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="TemplateName" DataNavigateUrlFields="TemplateCode" DataNavigateUrlFormatString="~/Admin/Content/Template.aspx?TemplateCode={0}" HeaderText="Template" />
      <asp:BoundField DataField="TemplateDesc" HeaderText="Description" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="TemplatesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT TemplateCode, TemplateName, TemplateDesc FROM Templates ORDER BY TemplateName" />
</asp:Content>
