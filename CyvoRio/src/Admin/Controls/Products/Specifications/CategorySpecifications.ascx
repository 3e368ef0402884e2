<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CategorySpecifications.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Specifications.CategorySpecifications" %>
<asp:Label ID="CategoryNamelbl" runat="server" /><br />
<DBWC:DynamicControlsPlaceholder ID="SpecificationsPanel" runat="server" />
