<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Users.aspx.cs" Inherits="CyvoRio.Admin.Users.Users" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:LinkButton ID="ToogleFilter" runat="server" Text="Show/Hide filter" OnClick="ToogleFilter_Click" />
  <asp:Panel ID="FiltersPanel" runat="server">
    Email: <asp:TextBox ID="EmailSearchtb" runat="server" />
    Full name: <asp:TextBox ID="FullNameSearchtb" runat="server" />
    ID: <asp:TextBox ID="UserIDSearchtb" runat="server" />
    <asp:LinkButton ID="SearchUserlkb" runat="server" Text="Search" OnClick="SearchUserlkb_Click" />
  </asp:Panel>
  <asp:GridView ID="UsersGV" runat="server" DataSourceID="UsersDS" AutoGenerateColumns="false" AllowPaging="true" PageSize="50">
    <Columns>
      <asp:BoundField DataField="UserID" HeaderText="ID" />
      <asp:HyperLinkField DataTextField="Email" DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="User.aspx?UserID={0}" HeaderText="Email" />
      <asp:BoundField DataField="FullName" HeaderText="Full name" />
      <asp:CheckBoxField DataField="Active" HeaderText="Active" />
      <asp:HyperLinkField Text="Actions" DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="UserAction.aspx?UserID={0}" />
      <asp:HyperLinkField Text="Orders" DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="~/Admin/Orders/UserOrders.aspx?UserID={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="UsersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"><SelectParameters></SelectParameters></asp:SqlDataSource>
  Email: <asp:TextBox ID="NewEmailAddresstb" runat="server" />
  Full name: <asp:TextBox ID="FullNametb" runat="server" />
  <asp:Button ID="AddNewUser" runat="server" Text="Add user" OnClick="AddNewUser_Click" />
</asp:Content>
