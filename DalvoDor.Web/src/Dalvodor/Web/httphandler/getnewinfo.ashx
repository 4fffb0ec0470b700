<%@ WebHandler Language="C#" CodeBehind="getnewinfo.ashx.cs" Class="DalvoDor.Web.httphandler.getnewinfo" %>
