<%@ WebService Language="C#" CodeBehind="DestinationsWebService.asmx.cs" Class="CyvoRio.WebServices.DestinationsWebService" %>
