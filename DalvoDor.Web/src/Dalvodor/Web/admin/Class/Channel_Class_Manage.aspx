<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_Class_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Class.Channel_Class_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>类别管理</title></head>
<body>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <h3><%= classname %>类别管理</h3>
  <%= allstr %>
</form>
</body>
</html>
