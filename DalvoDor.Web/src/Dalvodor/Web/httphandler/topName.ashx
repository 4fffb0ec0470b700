<%@ WebHandler Language="C#" CodeBehind="topName.ashx.cs" Class="DalvoDor.Web.httphandler.topName" %>
