<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Contacts.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Content.Contacts" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="RequestsUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="RequestsGW" runat="server" DataSourceID="RequestsDS" AutoGenerateColumns="false">
        <Columns>
          <asp:HyperLinkField DataTextField="Subject" DataNavigateUrlFields="ContactID" DataNavigateUrlFormatString="Contact.aspx?ContactID={0}" HeaderText="Subject" />
          <asp:BoundField DataField="FullName" HeaderText="Name" />
          <asp:BoundField DataField="Email" HeaderText="Email" />
          <asp:BoundField DataField="Date" HeaderText="Date" />
          <asp:CheckBoxField DataField="IsRead" HeaderText="Read" />
          <asp:CheckBoxField DataField="Responded" HeaderText="Responded" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="RequestsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT ContactID, Subject, FullName, Email, Date, IsRead, Responded FROM SiteContacts ORDER BY ContactID DESC" />
    </ContentTemplate>
  </asp:UpdatePanel>
</asp:Content>
