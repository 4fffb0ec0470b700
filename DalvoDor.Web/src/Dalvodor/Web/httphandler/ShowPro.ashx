<%@ WebHandler Language="C#" CodeBehind="ShowPro.cs" Class="DalvoDor.Web.httphandler.ShowPro" %>
