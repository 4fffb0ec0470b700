<%@ WebHandler Language="C#" CodeBehind="getpinpai.ashx.cs" Class="DalvoDor.Web.httphandler.getclasspinpai" %>
