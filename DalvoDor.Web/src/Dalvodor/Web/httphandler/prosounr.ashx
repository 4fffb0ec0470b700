<%@ WebHandler Language="C#" CodeBehind="prosounr.ashx.cs" Class="DalvoDor.Web.httphandler.prosounr" %>
