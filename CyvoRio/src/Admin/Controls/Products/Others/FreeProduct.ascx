<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FreeProduct.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Others.FreeProduct" %>
<a id="FreeProductlb" runat="server"></a> <asp:Label ID="FreeProductQty" runat="server" />
<asp:HiddenField ID="FreeProductIDhf" runat="server" /><asp:HiddenField ID="ProductIDhf" runat="server" />
<asp:LinkButton ID="DeleteFreeProduct" runat="server" Text="Delete" OnClick="DeleteFreeProduct_Click" /><br />
