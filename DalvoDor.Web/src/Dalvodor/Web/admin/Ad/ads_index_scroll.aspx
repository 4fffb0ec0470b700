<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ads_index_scroll.aspx.cs" Inherits="DalvoDor.Web.admin.Ad.ads_index_scroll" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>滚动广告图片</title></head>
<body>
<script type="text/javascript">function pick(){var v='';var a=document.getElementsByName('ids');for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
<form id="form1" runat="server">
  <p><a href="ads_scroll.aspx">滚动广告列表</a></p>
  <h3><asp:Label ID="aditemname" runat="server" /></h3>
  <p><asp:Label ID="msg" runat="server" /></p>
  <table>
    <tr><th></th><th>ID</th><th>图片</th><th>标题</th><th>链接</th><th>排序</th><th>操作</th></tr>
    <asp:Repeater ID="msglist" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="ids" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td>
          <td><img src="/<%# Eval("adpicpath") %>" width="60" height="40" alt="" /> <%# Eval("adpicpath") %></td><td><%# Eval("adtitle") %></td><td><%# Eval("adurl") %></td><td><%# Eval("adorder") %></td>
          <td><asp:LinkButton ID="editoptionbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="editoptionbtn_Click" Text="修改" />
            <asp:LinkButton ID="deloptionbtn" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="deloptionbtn_Click" Text="删除" OnClientClick="return confirm('确定删除吗？');" /></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <p><%= pagertext %></p>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选" OnClientClick="pick();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
