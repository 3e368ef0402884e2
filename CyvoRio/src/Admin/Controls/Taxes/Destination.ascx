<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Destination.ascx.cs" Inherits="CyvoRio.Admin.Controls.Taxes.Destination" %>
<div>
  <asp:Label ID="DestinationNamelbl" runat="server" />
  <asp:HiddenField ID="TaxIDhf" runat="server" />
  <asp:HiddenField ID="DestinationIDhf" runat="server" />
  <asp:TextBox ID="Formulatb" runat="server" />
  <select id="OptionTypeselect" runat="server"><option>PP</option><option>ST</option><option>SH</option></select>
  <input type="text" id="NumericalValue" runat="server" />
  <asp:Button ID="UpdateFormula" runat="server" Text="Update formula" OnClick="UpdateFormula_Click" />
  <asp:LinkButton ID="DeleteDestionationTaxlkb" runat="server" Text="Delete" OnClick="DeleteDestionationTaxlkb_Click" />
</div>
