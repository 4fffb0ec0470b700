<%@ WebHandler Language="C#" CodeBehind="Ad_Show.ashx.cs" Class="DalvoDor.Web.Ad_Show" %>
