<%@ WebHandler Language="C#" CodeBehind="comments_p.ashx.cs" Class="DalvoDor.Web.httphandler.comments_p" %>
