<%@ Application Codebehind="Global.asax.cs" Inherits="DalvoDor.Web.Global" Language="C#" %>
