<%@ WebHandler Language="C#" CodeBehind="tophttps.ashx.cs" Class="DalvoDor.Web.httphandler.tophttps" %>
