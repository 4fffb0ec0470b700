<%@ WebHandler Language="C#" CodeBehind="loginShow.ashx.cs" Class="DalvoDor.Web.User.loginShow" %>
