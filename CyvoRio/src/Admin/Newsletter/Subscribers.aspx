<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Subscribers.aspx.cs" Inherits="CyvoRio.Admin.Newsletter.Subscribers" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:GridView ID="SubscribersGW" runat="server" DataSourceID="SubscribersDS" DataKeyNames="SubscriberID" AutoGenerateColumns="false"
    OnRowDataBound="SubscribersGW_Rowdatabound" OnRowUpdating="SubscribersGW_RowUpdating">
    <Columns>
      <asp:BoundField DataField="Email" HeaderText="Email" ReadOnly="true" />
      <asp:BoundField DataField="FullName" HeaderText="Full name" ReadOnly="true" />
      <asp:TemplateField HeaderText="Group">
        <ItemTemplate><%# Eval("NewsLetterGroupName") %></ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="SelectGroupDD" runat="server" DataSourceID="NewslettersGroupsDS" DataTextField="NewsLetterGroupName" DataValueField="GroupID" />
        </EditItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" CausesValidation="false" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SubscribersDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT s.SubscriberID, s.Email, s.FullName, s.GroupID, g.NewsLetterGroupName FROM Subscribers s LEFT JOIN NewsletterGroups g ON g.GroupID = s.GroupID ORDER BY s.Email"
    InsertCommand="INSERT IGNORE INTO Subscribers (Email, FullName, GroupID, SubscriptionIP, Comments) VALUES (@Email, @FullName, @GroupID, @SubscriptionIP, @Comments)"
    UpdateCommand="UPDATE Subscribers SET GroupID = @GroupID WHERE SubscriberID = @SubscriberID">
    <InsertParameters>
      <asp:Parameter Name="Email" />
      <asp:Parameter Name="FullName" />
      <asp:Parameter Name="GroupID" Type="Int32" />
      <asp:Parameter Name="SubscriptionIP" />
      <asp:Parameter Name="Comments" />
    </InsertParameters>
    <UpdateParameters>
      <asp:Parameter Name="GroupID" Type="Int32" />
      <asp:Parameter Name="SubscriberID" Type="Int32" />
    </UpdateParameters>
  </asp:SqlDataSource>
  Email: <asp:TextBox ID="Emailtb" runat="server" />
  <asp:RegularExpressionValidator ID="EmailtbValid" runat="server" ControlToValidate="Emailtb" ErrorMessage="*" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
  Full name: <asp:TextBox ID="FullNametb" runat="server" />
  <asp:RequiredFieldValidator ID="FullNametbValidator" runat="server" ControlToValidate="FullNametb" ErrorMessage="*" />
  Group: <asp:DropDownList ID="GroupDD" runat="server" DataSourceID="NewslettersGroupsDS" DataTextField="NewsLetterGroupName" DataValueField="GroupID" />
  <asp:SqlDataSource ID="NewslettersGroupsDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT GroupID, NewsLetterGroupName FROM NewsletterGroups ORDER BY NewsLetterGroupName" />
  Comments: <asp:TextBox ID="Commentstb" runat="server" />
  <asp:RequiredFieldValidator ID="CommentstbValid" runat="server" ControlToValidate="Commentstb" ErrorMessage="*" />
  <asp:Button ID="NewSubscriberButton" runat="server" Text="Add" OnClick="NewSubscriberButton_Click" />
</asp:Content>
