<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Article_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Article.Article_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>信息管理</title></head>
<body>
<script type="text/javascript">function pick(){var v='';var a=document.getElementsByName('ids');for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <h3><%= caseName %>管理 <%= classname %></h3>
  <p>标题：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="searchBtn" runat="server" Text="搜索" OnClick="searchBtn_Click" /></p>
  <table>
    <tr><th></th><th>ID</th><th>标题</th><th>类别</th><th>作者</th><th>点击</th><th>置顶</th><th>推荐</th><th>显示</th><th>操作</th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="ids" value="<%# Eval("articleID") %>" /></td>
          <td><%# Eval("articleID") %></td>
          <td><%# Eval("title") %><%# CutString(Convert.ToString(Eval("title")), Convert.ToString(Eval("articleID"))) %></td>
          <td><%# retChannelOrClass(Convert.ToString(Eval("classID")), Convert.ToString(Eval("channelID")), "cl") %></td>
          <td><%# dealSpaceVal(Convert.ToString(Eval("author"))) %></td>
          <td><%# Eval("hits") %></td>
          <td><a href="Article_Manage.aspx?channelID=<%# Eval("channelID") %>&amp;articleId=<%# Eval("articleID") %>&amp;action=<%# Convert.ToBoolean(Eval("onTop")) ? "0" : "1" %>&amp;typeId=1"><%# changeBoolString(Convert.ToBoolean(Eval("onTop")), "是", "否") %></a></td>
          <td><a href="Article_Manage.aspx?channelID=<%# Eval("channelID") %>&amp;articleId=<%# Eval("articleID") %>&amp;action=<%# Convert.ToBoolean(Eval("elite")) ? "0" : "1" %>&amp;typeId=2"><%# changeBoolString(Convert.ToBoolean(Eval("elite")), "是", "否") %></a></td>
          <td><a href="Article_Manage.aspx?channelID=<%# Eval("channelID") %>&amp;articleId=<%# Eval("articleID") %>&amp;action=<%# Convert.ToInt32(Eval("stateNow")) == 1 ? "0" : "1" %>&amp;typeId=3"><%# changeIntString(Convert.ToInt32(Eval("stateNow")), "是", "否") %></a></td>
          <td><a href="Article_Modify.aspx?articleId=<%# Eval("articleID") %>&amp;channelID=<%# Eval("channelID") %>&amp;Class_ID=<%# Eval("classID") %>">修改</a>
            <a href="Article_Manage.aspx?channelID=<%# Eval("channelID") %>&amp;articleId=<%# Eval("articleID") %>&amp;actionDel=del" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= strs %></p>
  <p><%= ShowPageText %></p>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选" OnClientClick="pick();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
