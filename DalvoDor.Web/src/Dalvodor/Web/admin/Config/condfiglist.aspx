<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="condfiglist.aspx.cs" Inherits="DalvoDor.Web.admin.Config.condfiglist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>配置列表</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>编号</th><th>网站名称</th><th>网址</th><th>公司名称</th><th></th></tr>
    <asp:Repeater ID="userlist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("id") %></td><td><%# Eval("webName") %></td><td><%# Eval("webUrl") %></td><td><%# Eval("companyName") %></td>
          <td><a href="condfiglist.aspx?action=del&amp;cid=<%# Eval("id") %>">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
