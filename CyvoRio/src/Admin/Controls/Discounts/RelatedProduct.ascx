<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RelatedProduct.ascx.cs" Inherits="CyvoRio.Admin.Controls.Discounts.RelatedProduct" %>
<div>
  <a id="RelatedProductlb" runat="server"></a>
  <asp:HiddenField ID="RelatedProductIDhf" runat="server" />
  <asp:HiddenField ID="DiscountIDhf" runat="server" />
  <asp:LinkButton ID="DeleteRelatedProduct" runat="server" Text="Delete" OnClick="DeleteRelatedProduct_Click" />
</div>
