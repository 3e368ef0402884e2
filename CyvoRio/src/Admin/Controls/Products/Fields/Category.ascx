<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Category.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Fields.Category" %>
<asp:Label ID="CategoryNamelbl" runat="server" /><br />
<DBWC:DynamicControlsPlaceholder ID="FieldsPanel" runat="server" />
