<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="AddMessage.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.AddMessage" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Title: <asp:TextBox ID="NewsletterTitletb" runat="server" />
  <asp:RequiredFieldValidator ID="NewsletterTitletbValidator1" runat="server" ControlToValidate="NewsletterTitletb" ErrorMessage="*" /><br />
  Subject: <asp:TextBox ID="EmailSubjecttb" runat="server" />
  <asp:RequiredFieldValidator ID="EmailSubjecttbValidator1" runat="server" ControlToValidate="EmailSubjecttb" ErrorMessage="*" /><br />
  Groups: <asp:ListBox ID="GroupList" runat="server" SelectionMode="Multiple" DataSourceID="NewslettersGroupsDS" DataTextField="NewsLetterGroupName" DataValueField="GroupID" />
  <asp:SqlDataSource ID="NewslettersGroupsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT GroupID, NewsLetterGroupName FROM NewsletterGroups ORDER BY NewsLetterGroupName" /><br />
  <asp:CheckBox ID="TrackEmail" runat="server" Text="Track" /><br />
  Send after: <asp:TextBox ID="SendAftertb" runat="server" />
  <ajaxToolkit:CalendarExtender ID="SendAftertbCall" runat="server" TargetControlID="SendAftertb" />
  <asp:ImageButton ID="SendAftertbCalImg" runat="server" />
  <asp:RequiredFieldValidator ID="SendAftertbValidator" runat="server" ControlToValidate="SendAftertb" ErrorMessage="*" /><br />
  Send before: <asp:TextBox ID="SendBeforetb" runat="server" />
  <ajaxToolkit:CalendarExtender ID="SendBeforetbCall" runat="server" TargetControlID="SendBeforetb" />
  <asp:ImageButton ID="SendBeforetbCallImg" runat="server" />
  <asp:RequiredFieldValidator ID="SendBeforetbValidator3" runat="server" ControlToValidate="SendBeforetb" ErrorMessage="*" /><br />
  <FCKeditorV2:FCKeditor ID="EmailContenttb" runat="server" /><br />
  <asp:Button ID="UpdateNewsletter" runat="server" Text="Save" OnClick="UpdateNewsletter_Click" />
</asp:Content>
