<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FinalTaxes.ascx.cs" Inherits="CyvoRio.Admin.Controls.Orders.FinalTaxes" %>
<asp:Label ID="TaxNamelbl" runat="server" />: <asp:Label ID="TaxValuelbl" runat="server" /><br />
