<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Users.SelectBox" %>
<asp:Label ID="FieldNamelbl" runat="server" /><asp:Label ID="FieldInfolbl" runat="server" />
<asp:DropDownList ID="FieldValuedd" runat="server" />
<asp:HiddenField ID="FieldIDhf" runat="server" />
<asp:HiddenField ID="FieldLocationhf" runat="server" />
