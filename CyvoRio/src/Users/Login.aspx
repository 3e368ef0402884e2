<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CyvoRio.Users.Login" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <table><tr>
    <td valign="top">
      <h2>Login</h2>
      Email: <asp:TextBox ID="LoginEmailtb" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="LoginEmailtb" ErrorMessage="Email is required" ValidationGroup="Login" Text="*" />
      <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="LoginEmailtb" ErrorMessage="Email is not valid" ValidationGroup="Login" Text="*" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
      Password: <asp:TextBox ID="LoginPassword" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="LoginPassword" ErrorMessage="Password is required" ValidationGroup="Login" Text="*" /><br />
      <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="Login" />
      <asp:Button ID="Loginbtn" runat="server" Text="Login" ValidationGroup="Login" OnClick="Loginbtn_Click" />
    </td>
    <td valign="top">
      <h2>Join</h2>
      Email: <asp:TextBox ID="NewEmailtb" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="NewEmailtb" ErrorMessage="Email is required" ValidationGroup="Join" Text="*" />
      <asp:RegularExpressionValidator ID="NewEmailtbValidator" runat="server" ControlToValidate="NewEmailtb" ErrorMessage="Email is not valid" ValidationGroup="Join" Text="*" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /><br />
      Full name: <asp:TextBox ID="FullNametb" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="FullNametb" ErrorMessage="Full name is required" ValidationGroup="Join" Text="*" /><br />
      Password: <asp:TextBox ID="Passwordtb" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Passwordtb" ErrorMessage="Password is required" ValidationGroup="Join" Text="*" />
      <ajaxToolkit:PasswordStrength ID="PasswordStrength1" runat="server" TargetControlID="Passwordtb" />
      <asp:CustomValidator ID="MinimumPasswordLength" runat="server" ControlToValidate="Passwordtb" ErrorMessage="Password must be at least 6 characters." ValidationGroup="Join" Text="*" /><br />
      Password again: <asp:TextBox ID="PasswordAgaintb" runat="server" TextMode="Password" />
      <asp:CustomValidator ID="SamePasswordsValidator" runat="server" ControlToValidate="PasswordAgaintb" ErrorMessage="Passwords are not the same" ValidationGroup="Join" Text="*" /><br />
      <asp:ValidationSummary ID="ChangePassGroupSummary" runat="server" ValidationGroup="Join" />
      <asp:Button ID="JoinNowbtn" runat="server" Text="Join now" ValidationGroup="Join" OnClick="JoinNowbtn_Click" />
    </td>
  </tr></table>
</asp:Content>
