<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RelatedProduct.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Others.RelatedProduct" %>
<a id="RelatedProductlb" runat="server"></a>
<asp:HiddenField ID="RelatedProductIDhf" runat="server" /><asp:HiddenField ID="ProductIDhf" runat="server" />
<asp:LinkButton ID="DeleteRelatedProduct" runat="server" Text="Delete" OnClick="DeleteRelatedProduct_Click" /><br />
