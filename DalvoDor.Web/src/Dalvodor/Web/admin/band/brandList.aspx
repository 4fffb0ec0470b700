<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="brandList.aspx.cs" Inherits="DalvoDor.Web.admin.band.brandList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>品牌管理</title>
<script type="text/javascript">function collect(){var a=document.getElementsByName('chk'),v='';for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><a href="addBand.aspx">添加品牌</a></p>
  <p>品牌名称：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="searchBtn" runat="server" Text="搜索" OnClick="searchBtn_Click" /></p>
  <table>
    <tr><th></th><th>ID</th><th>品牌名称</th><th>图片</th><th>推荐</th><th>操作</th></tr>
    <asp:Repeater ID="prolist" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="chk" value="<%# Eval("ID") %>" /></td><td><%# Eval("ID") %></td><td><%# Eval("bandName") %></td>
          <td><%# Eval("picUrl").ToString() == "" ? "" : "<img src='../../" + Eval("picUrl") + "' height='30' />" %></td>
          <td><a href="brandList.aspx?flag=<%# Eval("ID") %>"><%# flagplay(Eval("flag").ToString()) %></a></td>
          <td><a href="addBand.aspx?channelID=<%# Eval("ID") %>">修改</a>
            <a href="brandList.aspx?delid=<%# Eval("ID") %>" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= strs %><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除选中" OnClientClick="collect();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
