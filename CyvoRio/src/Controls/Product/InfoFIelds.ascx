<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="InfoFIelds.ascx.cs" Inherits="CyvoRio.Controls.Product.InfoFIelds" %>
<asp:PlaceHolder ID="InfoFieldsPlaceHolder" runat="server" />
