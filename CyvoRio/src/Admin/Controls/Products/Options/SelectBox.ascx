<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Options.SelectBox" %>
<asp:Label ID="OptiondName" runat="server" />
Price: <asp:TextBox ID="OptionPrice" runat="server" />
<asp:HiddenField ID="OptionIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="EditValues" runat="server" Text="Values" OnClick="EditValues_Click" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
<asp:Panel ID="ValuesPanel" runat="server" Visible="false">
  <asp:GridView ID="OptionValuesGV" runat="server" AutoGenerateColumns="false" DataSourceID="OptionsValuesDS" ShowHeader="false">
    <Columns>
      <asp:TemplateField><ItemTemplate>
        <asp:CheckBox ID="ValueCheck" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("Checked")) %>' Text='<%# Eval("OptionValue") %>' OnCheckedChanged="UpdateCheckboxStatus" />
        <asp:HiddenField ID="OptionValueID" runat="server" Value='<%# Eval("OptionValueID") %>' />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="OptionsValuesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT ov.OptionValueID, ov.OptionValue, pov.OptionValueID IS NOT NULL AS Checked FROM OptionsValues ov LEFT JOIN ProductsOptionsValues pov ON pov.OptionValueID = ov.OptionValueID AND pov.ProductID = @ProductID WHERE ov.OptionID = @OptionID ORDER BY ov.OptionValueID">
    <SelectParameters>
      <asp:ControlParameter Name="ProductID" ControlID="ProdIDhf" PropertyName="Value" Type="Int32" />
      <asp:ControlParameter Name="OptionID" ControlID="OptionIDhf" PropertyName="Value" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
</asp:Panel>
