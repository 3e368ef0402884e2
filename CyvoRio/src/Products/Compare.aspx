<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Compare.aspx.cs" Inherits="CyvoRio.Products.Compare" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="form1" runat="server">
    <table width="<%= _tableWidth %>">
      <tr><asp:PlaceHolder ID="TableDimensionsPlaceHolder" runat="server" /></tr>
      <tr><asp:PlaceHolder ID="SelectProductPlaceHolder" runat="server" /></tr>
      <asp:PlaceHolder ID="TopPlaceHolder" runat="server" />
      <asp:PlaceHolder ID="DescPlaceHolder" runat="server" />
      <asp:PlaceHolder ID="SpecsPlaceHolder" runat="server" />
    </table>
  </form>
</body>
</html>
