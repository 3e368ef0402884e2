<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Category.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Specifications.Category" %>
<asp:Label ID="CategoryNamelbl" runat="server" /><br />
<DBWC:DynamicControlsPlaceholder ID="CategoriesSpecificationsPanel" runat="server" />
