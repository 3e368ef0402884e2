<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBox.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Variants.SelectBox" %>
<asp:Label ID="VariantdName" runat="server" />
Price: <asp:TextBox ID="VariantPrice" runat="server" />
<asp:HiddenField ID="VariantIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="EditValues" runat="server" Text="Values" OnClick="EditValues_Click" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
<asp:Panel ID="ValuesPanel" runat="server" Visible="false">
  <asp:GridView ID="VariantValuesGV" runat="server" AutoGenerateColumns="false" DataSourceID="VariantsValuesDS" ShowHeader="false">
    <Columns>
      <asp:TemplateField><ItemTemplate>
        <asp:CheckBox ID="ValueCheck" runat="server" AutoPostBack="true" Checked='<%# Convert.ToBoolean(Eval("Checked")) %>' Text='<%# Eval("VariantValue") %>' OnCheckedChanged="UpdateCheckboxStatus" />
        <asp:HiddenField ID="VariantValueID" runat="server" Value='<%# Eval("VariantValueID") %>' />
      </ItemTemplate></asp:TemplateField>
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="VariantsValuesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="SELECT vv.VariantValueID, vv.VariantValue, pvv.VariantValueID IS NOT NULL AS Checked FROM VariantsValues vv LEFT JOIN ProductsVariantsValues pvv ON pvv.VariantValueID = vv.VariantValueID AND pvv.ProductID = @ProductID WHERE vv.VariantID = @VariantID ORDER BY vv.VariantValueID">
    <SelectParameters>
      <asp:ControlParameter Name="ProductID" ControlID="ProdIDhf" PropertyName="Value" Type="Int32" />
      <asp:ControlParameter Name="VariantID" ControlID="VariantIDhf" PropertyName="Value" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
</asp:Panel>
