<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RelatedUsers.ascx.cs" Inherits="CyvoRio.Admin.Controls.Discounts.RelatedUsers" %>
<div>
  <a id="RelatedUserlb" runat="server"></a>
  <asp:Label ID="FullNametb" runat="server" />
  <asp:HiddenField ID="RelatedUserIDhf" runat="server" />
  <asp:HiddenField ID="DiscountIDhf" runat="server" />
  <asp:LinkButton ID="DeleteRelatedUser" runat="server" Text="Delete" OnClick="DeleteRelatedUser_Click" />
</div>
