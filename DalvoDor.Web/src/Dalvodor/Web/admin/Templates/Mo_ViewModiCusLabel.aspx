<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_ViewModiCusLabel.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_ViewModiCusLabel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>预览标签内容</title></head>
<body>
  <div id="labelcontent"><%= msg %></div>
</body>
</html>
