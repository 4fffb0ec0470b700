<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pro_scorelist.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.pro_scorelist" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>积分兑换列表</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>编号</th><th>商品编号</th><th>会员编号</th><th>积分</th><th>数量</th><th>收货人</th><th>电话</th><th>地址</th><th>兑换时间</th><th>发货单号</th><th></th></tr>
    <asp:Repeater ID="scorelist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("id") %></td><td><%# Eval("proid") %></td><td><%# Eval("uid") %></td><td><%# Eval("integral") %></td><td><%# Eval("num") %></td>
          <td><%# Eval("Rname") %></td><td><%# Eval("photo") %></td><td><%# Eval("tests") %></td><td><%# Eval("adddate") %></td><td><%# Eval("back") %></td>
          <td><a href="progral.aspx?oid=<%# Eval("id") %>">发货</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= pagertext %></div>
</form>
</body>
</html>
