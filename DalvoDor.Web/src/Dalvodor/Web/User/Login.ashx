<%@ WebHandler Language="C#" CodeBehind="Login.cs" Class="DalvoDor.Web.User.Login" %>
