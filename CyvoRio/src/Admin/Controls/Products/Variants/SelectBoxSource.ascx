<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SelectBoxSource.ascx.cs" Inherits="CyvoRio.Admin.Controls.Products.Variants.SelectBoxSource" %>
<asp:Label ID="VariantdName" runat="server" />
Price: <asp:TextBox ID="VariantPrice" runat="server" />
<asp:HiddenField ID="VariantIDhf" runat="server" /><asp:HiddenField ID="ProdIDhf" runat="server" />
<asp:LinkButton ID="EditValues" runat="server" Text="Values" OnClick="EditValues_Click" />
<asp:LinkButton ID="Updatebtn" runat="server" Text="Update" OnClick="Updatebtn_Click" />
<asp:LinkButton ID="Deletebtn" runat="server" Text="Delete" OnClick="Deletebtn_Click" /><br />
<asp:Panel ID="ValuesPanel" runat="server" Visible="false">
  <asp:GridView ID="VariantValuesGV" runat="server" AutoGenerateColumns="false" DataSourceID="VariantsValuesDS" ShowHeader="false">
    <Columns><asp:BoundField DataField="VariantValue" /></Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="VariantsValuesDS" runat="server" ConnectionString="<%$ ConnectionStrings:CyvoRio %>" ProviderName="SqlServerDialect"
    SelectCommand="GetProductVariantSourceValues" SelectCommandType="StoredProcedure">
    <SelectParameters>
      <asp:ControlParameter Name="ProductID" ControlID="ProdIDhf" PropertyName="Value" Type="Int32" />
      <asp:ControlParameter Name="VariantID" ControlID="VariantIDhf" PropertyName="Value" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
  <asp:TextBox ID="NewFieldValuetb" runat="server" />
  <asp:LinkButton ID="AddFieldlb" runat="server" Text="Add value" OnClick="AddFieldlb_Click" />
</asp:Panel>
