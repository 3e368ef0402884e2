<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Log.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.Log" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:GridView ID="NewsletterLog" runat="server" DataSourceID="NewsletterLogDS" />
  <asp:SqlDataSource ID="NewsletterLogDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" CancelSelectOnNullParameter="false"
    SelectCommand="SELECT n.NewsletterName, q.Email, q.FullName, q.IsSent, q.SentDate FROM NewsletterQueue q JOIN Newsletters n ON n.NewsletterID = q.NewsletterID WHERE @NewsletterID IS NULL OR q.NewsletterID = @NewsletterID ORDER BY q.QueueID DESC">
    <SelectParameters>
      <asp:QueryStringParameter Name="NewsletterID" QueryStringField="NewsletterID" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
</asp:Content>
