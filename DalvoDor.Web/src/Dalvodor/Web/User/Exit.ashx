<%@ WebHandler Language="C#" CodeBehind="Exit.cs" Class="DalvoDor.Web.User.Exit" %>
