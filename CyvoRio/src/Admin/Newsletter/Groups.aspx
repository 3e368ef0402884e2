<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Groups.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.Groups" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:GridView ID="GroupsGW" runat="server" DataSourceID="GroupsDS" DataKeyNames="GroupID" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="NewsLetterGroupName" HeaderText="Name" />
      <asp:BoundField DataField="NewsLetterGroupDesc" HeaderText="Description" />
      <asp:CommandField ShowDeleteButton="true" CausesValidation="false" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="GroupsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect" OnDeleted="GroupsDS_Deleted"
    SelectCommand="SELECT GroupID, NewsLetterGroupName, NewsLetterGroupDesc FROM NewsletterGroups ORDER BY NewsLetterGroupName"
    InsertCommand="INSERT INTO NewsletterGroups (NewsLetterGroupName, NewsLetterGroupDesc) VALUES (@NewsLetterGroupName, @NewsLetterGroupDesc)"
    DeleteCommand="DELETE FROM NewsletterGroups WHERE GroupID = @GroupID AND NOT EXISTS (SELECT 1 FROM Subscribers s WHERE s.GroupID = @GroupID)">
    <InsertParameters>
      <asp:Parameter Name="NewsLetterGroupName" />
      <asp:Parameter Name="NewsLetterGroupDesc" />
    </InsertParameters>
    <DeleteParameters>
      <asp:Parameter Name="GroupID" Type="Int32" />
    </DeleteParameters>
  </asp:SqlDataSource>
  Name: <asp:TextBox ID="NewsLetterGroupNametb" runat="server" />
  <asp:RequiredFieldValidator ID="NewsLetterGroupNametbValidator" runat="server" ControlToValidate="NewsLetterGroupNametb" ErrorMessage="*" />
  Description: <asp:TextBox ID="NewsLetterGroupDesctb" runat="server" />
  <asp:RequiredFieldValidator ID="NewsLetterGroupValidator" runat="server" ControlToValidate="NewsLetterGroupDesctb" ErrorMessage="*" />
  <asp:Button ID="NewsLetterButton" runat="server" Text="Add" OnClick="NewsLetterButton_Click" />
</asp:Content>
