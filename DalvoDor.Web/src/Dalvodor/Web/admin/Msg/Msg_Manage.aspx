<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Msg_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Msg.Msg_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Msg_Manage.aspx?type=0">全部</a> <a href="Msg_Manage.aspx?type=1">投诉</a> <a href="Msg_Manage.aspx?type=2">建议</a> <a href="Msg_Manage.aspx?type=3">咨询</a> <a href="Msg_Manage.aspx?type=4">未回复</a></p>
  <h3><%= name %>留言管理</h3>
  <table>
    <tr><th>ID</th><th>标题</th><th>留言人</th><th>内容</th><th>日期</th><th>回复</th><th>状态</th><th>操作</th></tr>
    <asp:Repeater ID="msglist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("msg_ID") %></td><td><%# Eval("msg_Title") %></td><td><%# Eval("msg_Name") %></td><td><%# Eval("msg_Content") %></td>
          <td><%# Eval("msg_Date") %></td><td><%# Eval("msg_BackDes") %></td>
          <td><%# Convert.ToString(Eval("msg_Flag")) == "1" ? "已审核" : "未审核" %></td>
          <td><a href="Msg_Manage.aspx?type=<%# Server.UrlEncode(Request["type"]) %>&amp;flag=1&amp;id=<%# Eval("msg_ID") %>&amp;action=<%# Convert.ToString(Eval("msg_Flag")) == "1" ? "0" : "1" %>"><%# Convert.ToString(Eval("msg_Flag")) == "1" ? "取消审核" : "审核" %></a>
            <a href="Msg_Manage.aspx?type=<%# Server.UrlEncode(Request["type"]) %>&amp;delid=<%# Eval("msg_ID") %>&amp;action=del" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= ShowPageText %></p>
</form>
</body>
</html>
