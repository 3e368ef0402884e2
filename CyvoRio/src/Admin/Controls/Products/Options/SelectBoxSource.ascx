<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBoxSource.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Options.SelectBoxSource" %>
<asp:Label ID="OptiondName" runat="server" />
Price: <asp:TextBox ID="OptionPrice" runat="server" />
<asp:HiddenField ID="OptionIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="EditValues" runat="server" Text="Values" OnClick="EditValues_Click" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
<asp:Panel ID="ValuesPanel" runat="server" Visible="false">
  <asp:GridView ID="OptionValuesGV" runat="server" AutoGenerateColumns="false" DataSourceID="OptionsValuesDS" ShowHeader="false">
    <Columns><asp:BoundField DataField="OptionValue" /></Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OptionsValuesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="GetProductOptionSourceValues" SelectCommandType="StoredProcedure">
    <SelectParameters>
      <asp:ControlParameter Name="ProductID" ControlID="ProdIDhf" PropertyName="Value" Type="Int32" />
      <asp:ControlParameter Name="OptionID" ControlID="OptionIDhf" PropertyName="Value" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
  <asp:TextBox ID="NewFieldValuetb" runat="server" />
  <asp:LinkButton ID="AddFieldlb" runat="server" Text="Add value" OnClick="AddFieldlb_Click" />
</asp:Panel>
