<%@ WebHandler Language="C#" CodeBehind="Class_Active_Option.ashx.cs" Class="DalvoDor.Web.admin.Class_Active_Option" %>
