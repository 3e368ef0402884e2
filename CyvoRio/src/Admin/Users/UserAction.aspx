<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="UserAction.aspx.cs" Inherits="CyvoRio.Admin.Users.UserAction" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h2><asp:Label ID="Emaillbl" runat="server" /></h2>
  <asp:LinkButton ID="ResendWelcomeLetterlb" runat="server" Text="Resend welcome letter" OnClick="ResendWelcomeLetterlb_Click" /><br />
  <asp:Label ID="ActivateUserActionlbl" runat="server" />:
  <asp:LinkButton ID="ActivateUserActionlkb" runat="server" Text="Send" OnClick="ActivateUserActionlkb_Click" />
  <asp:LinkButton ID="PasswordResetlkb" runat="server" Text="Send" OnClick="PasswordResetlkb_Click" /><br />
  <asp:CheckBox ID="CheckDeleteckb" runat="server" Text="Yes, delete this user" />
  <asp:LinkButton ID="LinkButton1" runat="server" Text="Delete" OnClick="LinkButton1_Click" />
  <ajaxToolkit:ConfirmButtonExtender ID="LinkButton1_ConfirmButtonExtender" runat="server" TargetControlID="LinkButton1" /><br />
  <asp:Label ID="ActionStatuslbl" runat="server" />
</asp:Content>
