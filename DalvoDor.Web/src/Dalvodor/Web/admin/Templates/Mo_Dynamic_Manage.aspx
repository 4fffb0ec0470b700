<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_Dynamic_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_Dynamic_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>动态页面管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Mo_Dynamic.aspx">添加动态页面</a></p>
  <table>
    <tr><th>编号</th><th>页面名称</th><th>页面标题</th><th>说明</th><th>时间</th><th>生成</th><th></th></tr>
    <asp:Repeater ID="DynamicPage_List" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("DynamicPage_ID") %></td><td><%# Eval("DynamicPage_Name") %></td><td><%# Eval("Dyname_Name") %></td>
          <td><%# Eval("DynamicPage_Text") %></td><td><%# Eval("DynamicPage_Date") %></td>
          <td><a href="Mo_Dynamic_Manage.aspx?flg=<%# Eval("DynamicPage_ID") %>&amp;action=<%# Eval("flag").ToString() == "1" ? "0" : "1" %>"><%# Eval("flag").ToString() == "1" ? "是" : "否" %></a></td>
          <td><a href="Mo_Dynamic_Modi.aspx?dyID=<%# Eval("DynamicPage_ID") %>">修改</a>
            <a href="Mo_Dynamic_Manage.aspx?dyID=<%# Eval("DynamicPage_ID") %>&amp;delaction=del">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
