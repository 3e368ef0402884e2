<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBoxSpecifications.ascx.cs" Inherits="CyvoRio.Admin.Controls.Specifications.SelectBoxSpecifications" %>
<div>
  <asp:Label ID="SpecNameLabel" runat="server" />
  <asp:LinkButton ID="ValueButton" runat="server" Text="Values" OnClick="ValueButton_Click" />
  <asp:LinkButton ID="EditButton" runat="server" Text="Rename" OnClick="EditButton_Click" />
  <asp:LinkButton ID="DeleteButton" runat="server" Text="Delete" OnClick="DeleteButton_Click" />
  <asp:PlaceHolder ID="RanameSpecPanel" runat="server" Visible="false">
    <asp:TextBox ID="NewSpecName" runat="server" />
    <asp:LinkButton ID="UpdateButton" runat="server" Text="Update" OnClick="UpdateButton_Click" />
    <asp:LinkButton ID="CancelButon" runat="server" Text="Cancel" OnClick="CancelButon_Click" />
  </asp:PlaceHolder>
  <asp:HiddenField ID="SpecificationID" runat="server" />
  <asp:UpdatePanel ID="ValuesUpdatePanel" runat="server" Visible="false">
    <ContentTemplate>
      <asp:GridView ID="ValuesGrid" runat="server" DataSourceID="ValuesDS" AutoGenerateColumns="false" ShowFooter="true">
        <Columns>
          <asp:TemplateField HeaderText="Values">
            <ItemTemplate><%# Eval("SpecValue") %></ItemTemplate>
            <FooterTemplate><asp:TextBox ID="NewValue" runat="server" /> <asp:LinkButton ID="AddValueButton" runat="server" Text="Add" OnClick="AddValueButton_Click" /></FooterTemplate>
          </asp:TemplateField>
        </Columns>
        <EmptyDataTemplate><asp:TextBox ID="NewValuea" runat="server" /> <asp:LinkButton ID="AddValueButtona" runat="server" Text="Add" OnClick="AddValueButtona_Click" /></EmptyDataTemplate>
      </asp:GridView>
      <asp:SqlDataSource ID="ValuesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
        SelectCommand="SELECT SpecValueID, SpecValue FROM SpecificationsValues WHERE SpecID = @SpecID ORDER BY SpecValueID"
        InsertCommand="INSERT INTO SpecificationsValues (SpecID, SpecValue) VALUES (@SpecID, @SpecValue)">
        <SelectParameters><asp:ControlParameter Name="SpecID" ControlID="SpecificationID" PropertyName="Value" Type="Int32" /></SelectParameters>
        <InsertParameters>
          <asp:ControlParameter Name="SpecID" ControlID="SpecificationID" PropertyName="Value" Type="Int32" />
          <asp:Parameter Name="SpecValue" Type="String" />
        </InsertParameters>
      </asp:SqlDataSource>
    </ContentTemplate>
  </asp:UpdatePanel>
</div>
