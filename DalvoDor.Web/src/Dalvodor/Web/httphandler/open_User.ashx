<%@ WebHandler Language="C#" CodeBehind="open_User.cs" Class="DalvoDor.Web.httphandler.open_User" %>
