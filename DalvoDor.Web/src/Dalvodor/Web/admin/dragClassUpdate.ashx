<%@ WebHandler Language="C#" CodeBehind="dragClassUpdate.ashx.cs" Class="DalvoDor.Web.admin.dragClassUpdate" %>
