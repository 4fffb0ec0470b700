<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.User.User_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员列表</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>编号</th><th>会员名</th><th>真实姓名</th><th>电子邮箱</th><th>电话</th><th>积分</th><th>注册时间</th><th></th></tr>
    <asp:Repeater ID="userlist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("u_ID") %></td><td><%# Eval("u_Name") %></td><td><%# Eval("u_RName") %></td><td><%# Eval("u_Email") %></td>
          <td><%# Eval("u_Tel") %></td><td><%# Eval("score") %></td><td><%# Eval("u_AddDate") %></td>
          <td><a href="User_Modi.aspx?uid=<%# Eval("u_ID") %>">修改</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= pagertext %></div>
</form>
</body>
</html>
