<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="welcome.aspx.cs" Inherits="DalvoDor.Web.admin.welcome" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>欢迎</title></head>
<body>
<form id="form1" runat="server">
  <p>系统：<%= sysweb %>（<%= typename %>，<%= times %>）</p>
  <ul>
    <li>未付款订单：<span id="orderno"><%= orderno %></span></li>
    <li>已付款订单：<span id="orders"><%= orders %></span></li>
    <li>今日订单：<span id="order"><%= order %></span></li>
    <li>会员：<span id="vipuser"><%= vipuser %></span></li>
    <li>今日注册：<span id="users"><%= users %></span></li>
    <li>未回复留言：<span id="userMsg"><%= userMsg %></span></li>
  </ul>
  <div><asp:Label ID="admininfo" runat="server" /></div>
  <div><asp:Label ID="userserviceinfo" runat="server" /></div>
</form>
</body>
</html>
