<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TextField.ascx.cs" Inherits="CyvoRio.Controls.Users.Addresses.TextField" %>
<asp:Label ID="FieldNamelbl" runat="server" /><asp:Label ID="FieldInfolbl" runat="server" />
<asp:TextBox ID="FieldValuetb" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator" runat="server" ControlToValidate="FieldValuetb" Enabled="false" Display="Dynamic" Text="*" />
<asp:HiddenField ID="FieldIDhf" runat="server" />
<asp:HiddenField ID="FieldLocationhf" runat="server" /><br />
