<%@ WebHandler Language="C#" CodeBehind="Reg_Action.ashx.cs" Class="DalvoDor.Web.User.Reg_Action" %>
