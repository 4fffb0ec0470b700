<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ads_scroll.aspx.cs" Inherits="DalvoDor.Web.admin.Ad.ads_scroll" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>滚动广告列表</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="addads_scroll.aspx">添加滚动广告</a></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <table>
    <tr><th>ID</th><th>名称</th><th>序号</th><th>调用地址</th><th>操作</th></tr>
    <asp:Repeater ID="msglist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("id") %></td><td><%# Eval("scrollname") %></td><td><%# Eval("souno") %></td><td>/Ad/SlideAd.ashx?adid=<%# Eval("id") %></td>
          <td><a href="ads_index_scroll.aspx?adid=<%# Eval("id") %>">图片</a>
            <asp:LinkButton ID="editoptionbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="editoptionbtn_Click" Text="修改" />
            <asp:LinkButton ID="deloptionbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="deloptionbtn_Click" Text="删除" OnClientClick="return confirm('确定删除吗？');" /></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= pagertext %></p>
</form>
</body>
</html>
