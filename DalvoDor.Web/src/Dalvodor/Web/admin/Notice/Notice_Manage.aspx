<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Notice_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Notice.Notice_Manage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>公告管理</title></head>
<body>
<script type="text/javascript">function pick(){var v='';var a=document.getElementsByName('ids');for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
<form id="form1" runat="server">
  <p><a href="Notice_Add.aspx">添加公告</a></p>
  <table>
    <tr><th></th><th>ID</th><th>标题</th><th>日期</th><th>操作</th></tr>
    <asp:Repeater ID="notice" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="ids" value="<%# Eval("MT_ID") %>" /></td><td><%# Eval("MT_ID") %></td>
          <td title="<%# Eval("MT_Title") %>"><%# CutString(Convert.ToString(Eval("MT_Title"))) %></td><td><%# Eval("MT_Date") %></td>
          <td><a href="Notice_Modi.aspx?noticId=<%# Eval("MT_ID") %>">修改</a>
            <a href="Notice_Manage.aspx?noticeId=<%# Eval("MT_ID") %>&amp;action=del" onclick="return confirm('确定删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= ShowPageText %></p>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选" OnClientClick="pick();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
