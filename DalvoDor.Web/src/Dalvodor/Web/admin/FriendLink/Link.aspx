<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Link.aspx.cs" Inherits="DalvoDor.Web.admin.FriendLink.Link" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>友情链接管理</title></head>
<body>
<script type="text/javascript">function pick(){var v='';var a=document.getElementsByName('ids');for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
<form id="form1" runat="server">
  <p><a href="Link_Add.aspx">添加友情链接</a></p>
  <table>
    <tr><th></th><th>ID</th><th>网站名称</th><th>网址</th><th>类型</th><th>标志图片</th><th>排序</th><th>操作</th></tr>
    <asp:Repeater ID="Repeater1" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="ids" value="<%# Eval("MT_LinkID") %>" /></td><td><%# Eval("MT_LinkID") %></td>
          <td><%# Eval("MT_WebName") %></td><td><a href="<%# Eval("MT_Http") %>" target="_blank"><%# Eval("MT_Http") %></a></td>
          <td><%# Convert.ToString(Eval("MT_Type")) == "1" ? "图片" : "文字" %></td><td><%# Eval("MT_Pic") %></td><td><%# Eval("MT_Order") %></td>
          <td><a href="Link.aspx?delid=<%# Eval("MT_LinkID") %>&amp;action=del" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= ShowPageText %></p>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选" OnClientClick="pick();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
