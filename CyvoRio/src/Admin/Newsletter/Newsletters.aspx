<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Newsletters.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.Newsletters" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:GridView ID="NewslettersGW" runat="server" DataSourceID="NewslettersDS" DataKeyNames="NewsletterID" AutoGenerateColumns="false" OnRowDataBound="NewslettersGW_RowDataBound">
    <Columns>
      <asp:BoundField DataField="NewsletterName" HeaderText="Title" />
      <asp:BoundField DataField="NewsletterSubject" HeaderText="Subject" />
      <asp:BoundField DataField="StartDate" HeaderText="Send after" />
      <asp:BoundField DataField="EndDate" HeaderText="Send before" />
      <asp:TemplateField>
        <ItemTemplate>
          <asp:LinkButton ID="Submitbtn" runat="server" Text="Submit" OnClick="Submitbtn_Click" />
          <asp:LinkButton ID="Resubmitlkb" runat="server" Text="Resubmit" OnClick="Resubmitlkb_Click" OnDataBinding="Resubmitlkb_DataBinding" />
          <asp:HyperLink ID="EditLink" runat="server" Text="Edit" NavigateUrl='<%# "Newsletter.aspx?NewsletterID=" + Eval("NewsletterID") %>' />
          <asp:HyperLink ID="LogLink" runat="server" Text="Log" NavigateUrl='<%# "Log.aspx?NewsletterID=" + Eval("NewsletterID") %>' />
        </ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="NewslettersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT NewsletterID, NewsletterName, NewsletterSubject, StartDate, EndDate, IsSent FROM Newsletters ORDER BY NewsletterID DESC" />
</asp:Content>
