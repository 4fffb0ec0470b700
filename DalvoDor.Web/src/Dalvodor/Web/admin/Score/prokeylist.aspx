<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="prokeylist.aspx.cs" Inherits="DalvoDor.Web.admin.Score.prokeylist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>热门搜索</title>
<script type="text/javascript">function collect(){var a=document.getElementsByName('chk'),v='';for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><a href="prokeyseach.aspx">添加关键词</a></p>
  <p>关键词：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="searchBtn" runat="server" Text="搜索" OnClick="searchBtn_Click" /></p>
  <table>
    <tr><th></th><th>ID</th><th>关键词</th><th>排序</th><th>操作</th></tr>
    <asp:Repeater ID="prolist" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="chk" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><%# Eval("prokey") %></td><td><%# Eval("Number") %></td>
          <td><a href="prokeyseach.aspx?id=<%# Eval("id") %>">修改</a>
            <a href="prokeylist.aspx?delid=<%# Eval("id") %>" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除选中" OnClientClick="collect();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
