<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="CyvoRio.Admin.Logout" %>
<!DOCTYPE html>
<html><head runat="server"><title></title></head><body><form id="form1" runat="server"></form></body></html>
