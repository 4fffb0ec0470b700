<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CacheAction.aspx.cs" Inherits="DalvoDor.Web.admin.CacheAction.CacheAction" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>缓存管理</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:LinkButton ID="cacheIndexBtn" runat="server" Text="清除首页缓存" OnClick="cacheIndexBtn_Click" /></p>
  <p><asp:LinkButton ID="cacheMsgBtn" runat="server" Text="清除在线留言缓存" OnClick="cacheMsgBtn_Click" /></p>
</form>
</body>
</html>
