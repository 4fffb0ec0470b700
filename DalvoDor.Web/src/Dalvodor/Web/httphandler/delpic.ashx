<%@ WebHandler Language="C#" CodeBehind="delpic.ashx.cs" Class="DalvoDor.Web.httphandler.delpic" %>
