<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pro_Manageso.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.Pro_Manageso" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>积分商品管理</title>
<script type="text/javascript">function collect(){var a=document.getElementsByName('chk'),v='';for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><a href="Pro_Manage.aspx">商品管理</a></p>
  <p>关键字：<asp:TextBox ID="keyword" runat="server" /> 品牌：<asp:TextBox ID="brandtext" runat="server" />
    分类：<asp:DropDownList ID="kindid" runat="server" />
    状态：<asp:DropDownList ID="dbStatus" runat="server">
      <asp:ListItem Value="0" Text="不限制" /><asp:ListItem Value="1" Text="上架" /><asp:ListItem Value="2" Text="下架" />
      <asp:ListItem Value="3" Text="推荐" /><asp:ListItem Value="4" Text="未推荐" /><asp:ListItem Value="5" Text="热卖" />
      <asp:ListItem Value="6" Text="非热卖" /><asp:ListItem Value="7" Text="显示" /><asp:ListItem Value="8" Text="不显示" />
    </asp:DropDownList>
    <asp:Button ID="searchBtn" runat="server" Text="搜索" OnClick="searchBtn_Click" /></p>
  <table>
    <tr><th></th><th>ID</th><th>商品名称</th><th>分类</th><th>品牌</th><th>积分</th><th>热卖</th><th>推荐</th><th>显示</th><th>操作</th></tr>
    <asp:Repeater ID="prolist" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="chk" value="<%# Eval("pro_id") %>" /></td>
          <td><%# Eval("pro_id") %></td><td><%# Eval("pro_type") %></td><td><%# GetClassName(Eval("pro_kind").ToString()) %></td>
          <td><%# Eval("pro_brandName") %></td><td><%# Eval("score") %></td>
          <td><a href="Pro_Manageso.aspx?hotid=<%# Eval("pro_id") %>&action=<%# Eval("ishot").ToString() == "1" ? "0" : "1" %>"><%# Eval("ishot").ToString() == "1" ? "热卖" : "非热卖" %></a></td>
          <td><a href="Pro_Manageso.aspx?isid=<%# Eval("pro_id") %>&action=<%# Eval("isRecomm").ToString() == "1" ? "0" : "1" %>"><%# Eval("isRecomm").ToString() == "1" ? "推荐" : "未推荐" %></a></td>
          <td><a href="Pro_Manageso.aspx?id=<%# Eval("pro_id") %>&action=<%# Eval("flag").ToString() == "1" ? "0" : "1" %>"><%# Eval("flag").ToString() == "1" ? "显示" : "不显示" %></a></td>
          <td><a href="Pro_Modi.aspx?id=<%# Eval("pro_id") %>&classid=<%# Eval("pro_kind") %>">修改</a>
            <a href="Proaddpic.aspx?proid=<%# Eval("pro_id") %>">图片</a>
            <a href="Pro_Manageso.aspx?delid=<%# Eval("pro_id") %>&action=del" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除选中" OnClientClick="collect();" OnClick="delBtn_OnClick" />
  <asp:DropDownList ID="dndstau" runat="server">
    <asp:ListItem Value="0" Text="请选择" /><asp:ListItem Value="1" Text="上架" /><asp:ListItem Value="2" Text="热卖" />
    <asp:ListItem Value="3" Text="推荐" /><asp:ListItem Value="4" Text="显示" /><asp:ListItem Value="5" Text="库存" />
  </asp:DropDownList>
  <asp:Button ID="Btnupdate" runat="server" Text="切换选中商品的状态" OnClientClick="collect();" OnClick="Btnupdate_Click" />
</form>
</body>
</html>
