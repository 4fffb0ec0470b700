<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProCommen.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.ProCommen" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品评论</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>ID</th><th>商品</th><th>会员</th><th>评论</th><th>IP</th><th>时间</th><th>审核</th><th>操作</th></tr>
    <asp:Repeater ID="dlist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("id") %></td><td><%# Eval("proid") %></td><td><%# Eval("uid") %></td><td><%# Eval("Commendes") %></td>
          <td><%# Eval("userip") %></td><td><%# Eval("datatime") %></td>
          <td><asp:LinkButton ID="tjbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="tjbtn_Click" Text='<%# Eval("flag").ToString() == "1" ? "已审核" : "未审核" %>' /></td>
          <td><a href="ProCommen.aspx?delid=<%# Eval("id") %>&action=del" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
