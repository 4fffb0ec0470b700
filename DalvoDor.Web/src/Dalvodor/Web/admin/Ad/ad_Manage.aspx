<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ad_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Ad.ad_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>广告管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Ad_Add.aspx">添加广告</a></p>
  <table>
    <tr><th>ID</th><th>名称</th><th>类型</th><th>链接</th><th>状态</th><th>调用代码</th><th>操作</th></tr>
    <asp:Repeater ID="adlist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("ad_ID") %></td><td><%# Eval("ad_Name") %></td>
          <td><%# Convert.ToString(Eval("ad_IsPic")) == "1" ? "图片：" + Eval("ad_PicPath") : "文字" %></td><td><%# Eval("ad_Url") %></td>
          <td><%# Convert.ToString(Eval("ad_IsUse")) == "1" ? "启用" : "未启用" %></td>
          <td><%# Server.HtmlEncode("<script src=\"/Ad_Show.ashx?Ad=" + Eval("ad_ID") + "\"></script>") %></td>
          <td><a href="Ad_Modify.aspx?id=<%# Eval("ad_ID") %>">修改</a>
            <a href="ad_Manage.aspx?delid=<%# Eval("ad_ID") %>&amp;action=del" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= ShowPageText %></p>
</form>
</body>
</html>
