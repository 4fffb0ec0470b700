<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="abouts.aspx.cs" Inherits="DalvoDor.Web.admin.about.abouts" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>关于我们页面</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="addabout.aspx">添加页面</a> <a href="aboutclasslist.aspx?channelID=6">类别列表</a></p>
  <table>
    <tr><th>ID</th><th>名称</th><th>类别</th><th>操作</th></tr>
    <asp:Repeater ID="msglist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("id") %></td><td><%# Eval("aboutname") %></td><td><%# getclassname(Convert.ToString(Eval("classID"))) %></td>
          <td><asp:LinkButton ID="editbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="editbtn_Click" Text="修改" />
            <asp:LinkButton ID="delbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="delbtn_Click" Text="删除" OnClientClick="return confirm('确定删除吗？');" /></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= pagertext %></p>
</form>
</body>
</html>
