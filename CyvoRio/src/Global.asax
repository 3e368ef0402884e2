<%@ Application Codebehind="Global.asax.cs" Inherits="CyvoRio.Global" Language="C#" %>
