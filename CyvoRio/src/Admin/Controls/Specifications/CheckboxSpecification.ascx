<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CheckboxSpecification.ascx.cs" Inherits="CyvoRio.Admin.Controls.Specifications.CheckboxSpecification" %>
<div>
  <asp:Label ID="SpecNameLabel" runat="server" />
  <asp:LinkButton ID="EditButton" runat="server" Text="Rename" OnClick="EditButton_Click" />
  <asp:LinkButton ID="DeleteButton" runat="server" Text="Delete" OnClick="DeleteButton_Click" />
  <asp:Panel ID="RanameSpecPanel" runat="server" Visible="false">
    <asp:TextBox ID="NewSpecName" runat="server" />
    <asp:LinkButton ID="UpdateButton" runat="server" Text="Update" OnClick="UpdateButton_Click" />
    <asp:LinkButton ID="CancelButon" runat="server" Text="Cancel" OnClick="CancelButon_Click" />
  </asp:Panel>
</div>
