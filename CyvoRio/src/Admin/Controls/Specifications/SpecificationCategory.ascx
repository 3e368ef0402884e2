<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SpecificationCategory.ascx.cs" Inherits="CyvoRio.Admin.Controls.Specifications.SpecificationCategory" %>
<asp:Table ID="CategoryTable" runat="server">
  <asp:TableRow>
    <asp:TableCell><asp:Label ID="CategoryNameLabel" runat="server" /> <asp:LinkButton ID="RenameCatButton" runat="server" Text="Rename" OnClick="RenameCatButton_Click" /></asp:TableCell>
  </asp:TableRow>
</asp:Table>
<table>
  <tr id="RenameCatPanel" runat="server" visible="false">
    <td>
      <asp:TextBox ID="NewCategoryName" runat="server" />
      <asp:LinkButton ID="UpdateNewName" runat="server" Text="Update" OnClick="UpdateNewName_Click" />
      <asp:LinkButton ID="CancelUpdate" runat="server" Text="Cancel" OnClick="CancelUpdate_Click" />
    </td>
  </tr>
</table>
<asp:Panel ID="SpecsPanel" runat="server" />
<asp:TextBox ID="NewSpecName" runat="server" />
<asp:DropDownList ID="NewSpecType" runat="server">
  <asp:ListItem Value="Text" />
  <asp:ListItem Value="CheckBox" />
  <asp:ListItem Value="SelectBox" />
</asp:DropDownList>
<asp:Button ID="AddSpec" runat="server" Text="Add specification" OnClick="AddSpec_Click" />
