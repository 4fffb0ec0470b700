<%@ WebHandler Language="C#" CodeBehind="news1.ashx.cs" Class="DalvoDor.Web.Channel.news.news1" %>
