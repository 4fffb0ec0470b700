<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_ViewCusLabel.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_ViewCusLabel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>预览自定义标签</title></head>
<body>
  <h3><%= Server.HtmlEncode(msgName ?? "") %></h3>
  <div id="labelcontent"><%= msg %></div>
</body>
</html>
