<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CyvoRio.Admin.Default" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server" />
