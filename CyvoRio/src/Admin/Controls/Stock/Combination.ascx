<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Combination.ascx.cs" Inherits="CyvoRio.Admin.Controls.Stock.Combination" %>
<asp:Label ID="StackIDlbl" runat="server" /><asp:HiddenField ID="ProductIDhf" runat="server" />
<asp:DataList ID="ValuesDL" runat="server" RepeatDirection="Horizontal">
  <ItemTemplate><%# Eval("VariantName") %>: <%# Eval("VariantValue") %></ItemTemplate>
</asp:DataList>
Code: <asp:TextBox ID="StackCodelbl" runat="server" />
Stock: <asp:TextBox ID="StackStocklbl" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="StackStocklbl_NumericUpDownExtender" runat="server" TargetControlID="StackStocklbl" />
Hold: <asp:TextBox ID="StackHoldlbl" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender2" runat="server" TargetControlID="StackHoldlbl" />
Price: <asp:TextBox ID="StackPricelbl" runat="server" />
<asp:Button ID="UpdateStack" runat="server" Text="Update" OnClick="UpdateStack_Click" /><br />
