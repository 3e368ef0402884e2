<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CyvoRio.Admin.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
  <form id="form1" runat="server">
    User: <asp:TextBox ID="UserNametb" runat="server" />
    Password: <asp:TextBox ID="Passwordtb" runat="server" TextMode="Password" />
    <asp:Button ID="Loginbtn" runat="server" Text="Login" OnClick="Loginbtn_Click" />
  </form>
</body>
</html>
