<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Specifications.ascx.cs" Inherits="CyvoRio.Controls.Product.Specifications" %>
<asp:PlaceHolder ID="SpecsPlaceHolder" runat="server" />
