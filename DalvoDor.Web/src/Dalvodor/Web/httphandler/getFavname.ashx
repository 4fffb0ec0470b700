<%@ WebHandler Language="C#" CodeBehind="getFavname.ashx.cs" Class="DalvoDor.Web.httphandler.getFavname" %>
