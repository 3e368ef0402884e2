<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reorder.aspx.cs" Inherits="CyvoRio.Admin.Tools.Reorder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="TitleTag" runat="server">Reorder</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Label ID="ReorderTargetlbl" runat="server" />
    <asp:UpdatePanel ID="ReorderListUpdatePanel" runat="server">
      <ContentTemplate>
        <asp:Label ID="result" runat="server" />
        <ajaxToolkit:ReorderList ID="ItemsReorderLIst" runat="server">
          <ItemTemplate><asp:HiddenField ID="IDhf" runat="server" Value='<%# Eval("CategoryID") %>' /><%# Eval("CategoryName") %></ItemTemplate>
        </ajaxToolkit:ReorderList>
        <asp:SqlDataSource ID="CategoriesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" />
        <asp:Button ID="UpdateItemsOrderbtn" runat="server" Text="Update order" OnClick="UpdateItemsOrderbtn_Click" />
      </ContentTemplate>
    </asp:UpdatePanel>
  </form>
</body>
</html>
