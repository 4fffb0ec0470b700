<%@ WebHandler Language="C#" CodeBehind="Commentary.ashx.cs" Class="DalvoDor.Web.httphandler.Commentary" %>
