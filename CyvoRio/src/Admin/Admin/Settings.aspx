<%@ Page Language="C#" MasterPageFile="~/Admin/Admin.Master" AutoEventWireup="true" CodeBehind="Settings.aspx.cs" Inherits="CyvoRio.Admin.Administration.Settings" %>
<asp:Content ContentPlaceHolderID="AdminPlaceHolder" runat="server" />
