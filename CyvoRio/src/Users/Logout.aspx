<%@ Page Language="C#" MasterPageFile="~/Front.Master" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="CyvoRio.Users.Logout" %>
