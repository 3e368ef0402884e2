<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Checkbox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Options.Checkbox" %>
<asp:Label ID="OptiondName" runat="server" /> <asp:CheckBox ID="OptionValue" runat="server" />
Price: <asp:TextBox ID="OptionPrice" runat="server" />
<asp:HiddenField ID="OptionIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
