<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CheckBoxField.ascx.cs" Inherits="CyvoRio.Admin.Controls.Orders.Addresses.CheckBoxField" %>
<asp:Label ID="FieldNamelbl" runat="server" /><asp:Label ID="FieldInfolbl" runat="server" />
<asp:CheckBox ID="FieldValuetb" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" />
<asp:HiddenField ID="FieldLocationhf" runat="server" />
