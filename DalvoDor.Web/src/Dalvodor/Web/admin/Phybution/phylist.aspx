<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="phylist.aspx.cs" Inherits="DalvoDor.Web.admin.Phybution.phylist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>物流公司列表</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="phyadd.aspx">添加物流公司</a></p>
  <table>
    <tr><th>名称</th><th>网址</th><th>描述</th><th>电话</th><th></th></tr>
    <asp:Repeater ID="dlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("phyname") %></td>
          <td><%# Eval("phyUrl") %></td>
          <td><%# Eval("phydes") %></td>
          <td><%# Eval("phyphon") %></td>
          <td><%# getvides(Eval("id").ToString()) %><a href="phylist.aspx?delid=<%# Eval("id") %>&action=Del">删除</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
</form>
</body>
</html>
