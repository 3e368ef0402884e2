<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Checkbox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Variants.Checkbox" %>
<asp:Label ID="VariantdName" runat="server" /> <asp:CheckBox ID="VariantValue" runat="server" />
Price: <asp:TextBox ID="VariantPrice" runat="server" />
<asp:HiddenField ID="VariantIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
