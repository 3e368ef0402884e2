<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="ProductStock.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Stock.ProductStock" %>
<asp:Content ID="Content2" ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:Label ID="ProductName" runat="server" /> <asp:Label ID="ProductCode" runat="server" />
  <asp:LinkButton ID="Recreate" runat="server" Text="Recreate combinations" OnClick="Recreate_Click" />
  <ajaxToolkit:ConfirmButtonExtender ID="Recreate_ConfirmButtonExtender" runat="server" TargetControlID="Recreate" />
  <DBWC:DynamicControlsPlaceholder ID="CombinationsPanel" runat="server" />
</asp:Content>
