<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Requests.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Content.Requests" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="RequestsUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:GridView ID="RequestsGW" runat="server" DataSourceID="RequestsDS" AutoGenerateColumns="false">
        <Columns>
          <asp:HyperLinkField DataTextField="Subject" DataNavigateUrlFields="RequestID" DataNavigateUrlFormatString="Request.aspx?RequestID={0}" HeaderText="Subject" />
          <asp:BoundField DataField="ProductName" HeaderText="Product" />
          <asp:BoundField DataField="FullName" HeaderText="Name" />
          <asp:BoundField DataField="Email" HeaderText="Email" />
          <asp:BoundField DataField="Date" HeaderText="Date" />
          <asp:CheckBoxField DataField="IsRead" HeaderText="Read" />
          <asp:CheckBoxField DataField="Responded" HeaderText="Responded" />
        </Columns>
      </asp:GridView>
      <asp:SqlDataSource ID="RequestsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT r.RequestID, r.Subject, p.ProductName, r.FullName, r.Email, r.Date, r.IsRead, r.Responded FROM ProductRequests r LEFT JOIN Product p ON p.ProductID = r.ProductID ORDER BY r.RequestID DESC" />
    </ContentTemplate>
  </asp:UpdatePanel>
</asp:Content>
