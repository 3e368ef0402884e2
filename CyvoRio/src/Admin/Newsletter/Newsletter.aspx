<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Newsletter.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.Newsletter" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  Title: <asp:TextBox ID="NewsletterTitletb" runat="server" />
  <asp:RequiredFieldValidator ID="NewsletterTitletbValidator1" runat="server" ControlToValidate="NewsletterTitletb" ErrorMessage="*" /><br />
  Subject: <asp:TextBox ID="EmailSubjecttb" runat="server" />
  <asp:RequiredFieldValidator ID="EmailSubjecttbValidator1" runat="server" ControlToValidate="EmailSubjecttb" ErrorMessage="*" /><br />
  Groups: <asp:ListBox ID="GroupList" runat="server" SelectionMode="Multiple" DataSourceID="NewslettersGroupsDS" DataTextField="NewsLetterGroupName" DataValueField="GroupID" OnDataBound="GroupList_DataBound" />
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
  <asp:GridView ID="AditionalEmailsGW" runat="server" DataSourceID="AditionalEmailsDS" DataKeyNames="Email" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="Email" HeaderText="Email" />
      <asp:BoundField DataField="FullName" HeaderText="Full name" />
      <asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" Text="Delete" CausesValidation="false" OnClick="LinkButton2_Click" /></ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="AditionalEmailsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT Email, FullName FROM NewsletterAditionalEmails WHERE NewsletterID = @NewsletterID ORDER BY Email"
    InsertCommand="INSERT IGNORE INTO NewsletterAditionalEmails (NewsletterID, Email, FullName) VALUES (@NewsletterID, @Email, @FullName)">
    <SelectParameters>
      <asp:QueryStringParameter Name="NewsletterID" QueryStringField="NewsletterID" Type="Int32" />
    </SelectParameters>
    <InsertParameters>
      <asp:Parameter Name="NewsletterID" Type="Int32" />
      <asp:Parameter Name="Email" />
      <asp:Parameter Name="FullName" />
    </InsertParameters>
  </asp:SqlDataSource>
  Email: <asp:TextBox ID="AddEmailtb" runat="server" />
  <asp:RegularExpressionValidator ID="AddEmailtbValid" runat="server" ControlToValidate="AddEmailtb" ErrorMessage="*" ValidationGroup="AddEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
  Full name: <asp:TextBox ID="AddFullNametb" runat="server" />
  <asp:RequiredFieldValidator ID="AddFullNametbValidator" runat="server" ControlToValidate="AddFullNametb" ErrorMessage="*" ValidationGroup="AddEmail" />
  <asp:Button ID="AddNewEmailbtn" runat="server" Text="Add" ValidationGroup="AddEmail" OnClick="AddNewEmailbtn_Click" />
</asp:Content>
