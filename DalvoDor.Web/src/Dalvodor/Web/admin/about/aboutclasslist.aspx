<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="aboutclasslist.aspx.cs" Inherits="DalvoDor.Web.admin.about.aboutclasslist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>关于我们类别列表</title></head>
<body>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <p><a href="aboutclass.aspx">添加类别</a> <a href="addabout.aspx">添加页面</a> <a href="abouts.aspx">页面列表</a></p>
  <%= allstr %>
</form>
</body>
</html>
