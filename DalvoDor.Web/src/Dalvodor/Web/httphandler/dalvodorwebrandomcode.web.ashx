<%@ WebHandler Language="C#" CodeBehind="dalvodorwebrandomcode.web.ashx.cs" Class="Dalvodor.Web.httphandler.dalvodorwebrandomcode_web" %>
