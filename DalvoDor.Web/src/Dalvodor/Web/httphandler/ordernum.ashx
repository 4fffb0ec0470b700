<%@ WebHandler Language="C#" CodeBehind="ordernum.cs" Class="DalvoDor.Web.httphandler.ordernum" %>
