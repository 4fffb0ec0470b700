<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="loginLog.aspx.cs" Inherits="DalvoDor.Web.admin.Loginlog.LoginLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>登录日志</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>用户名</th><th>IP</th><th>结果</th><th>密码</th><th>时间</th><th></th></tr>
    <asp:Repeater ID="jobList" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("userName") %></td><td><%# Eval("loginIP") %></td><td><%# Eval("loginResult") %></td><td><%# Eval("tryPWD") %></td><td><%# Eval("loginTime") %></td>
          <td><a href="loginLog.aspx?ID=<%# Eval("ID") %>">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <asp:Button ID="clearnBtn" runat="server" Text="清空日志" OnClick="clearnBtn_Click" />
</form>
</body>
</html>
