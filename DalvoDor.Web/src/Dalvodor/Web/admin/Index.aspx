<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="DalvoDor.Web.admin.Index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>管理登录</title></head>
<body>
<form id="Form1" runat="server">
  <p>用户名：<asp:TextBox ID="userloginname" runat="server" /></p>
  <p>密码：<asp:TextBox ID="userloginpwd" runat="server" TextMode="Password" /></p>
  <p>验证码：<asp:TextBox ID="txtCheckCode" runat="server" /> <img src="../httphandler/dalvodorwebrandomcode.web.ashx" alt="验证码" /></p>
  <p><asp:Button ID="serverbtn" runat="server" Text="登录" OnClick="login_Click" /></p>
  <p><asp:Label ID="msg" runat="server" Visible="false" /></p>
</form>
</body>
</html>
