<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="_Description.ascx.cs" Inherits="CyvoRio.Controls.Products.Compare.Description" %>
