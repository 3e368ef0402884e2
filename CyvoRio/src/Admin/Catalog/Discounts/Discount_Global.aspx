<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Discount_Global.aspx.cs" Inherits="CyvoRio.Admin.Catalog.Discounts.Discount_Global" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Name: <asp:TextBox ID="DiscountNametb" runat="server" /> <asp:Label ID="DiscountTypetb" runat="server" /><br />
  Code: <asp:TextBox ID="DiscountCodetb" runat="server" /><br />
  Description: <asp:TextBox ID="DiscountDesctb" runat="server" TextMode="MultiLine" /><br />
  Max usage: <asp:TextBox ID="DiscountMaxUsage" runat="server" />
  <ajaxToolkit:NumericUpDownExtender ID="DiscountMaxUsage_NumericUpDownExtender" runat="server" TargetControlID="DiscountMaxUsage" /><br />
  Value: <asp:TextBox ID="DiscountedValue" runat="server" /> <asp:Label ID="DiscountedValueType" runat="server" /><br />
  <asp:Label ID="Label1" runat="server" Text="Valid" />
  from <asp:TextBox ID="FromDatetb" runat="server" /><asp:ImageButton ID="ImageButton1" runat="server" />
  <ajaxToolkit:CalendarExtender ID="FromDatetb_CalendarExtender" runat="server" TargetControlID="FromDatetb" />
  to <asp:TextBox ID="ToDatetb" runat="server" /><asp:ImageButton ID="ImageButton2" runat="server" />
  <ajaxToolkit:CalendarExtender ID="ToDatetb_CalendarExtender" runat="server" TargetControlID="ToDatetb" /><br />
  <asp:CheckBox ID="DiscountActivecb" runat="server" Text="Active" /><br />
  <asp:Button ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
  <asp:Button ID="Deletebtn" runat="server" Text="Delete" />
</asp:Content>
