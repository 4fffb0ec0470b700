<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pro_Type.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.Pro_type" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品类型</title>
<script type="text/javascript">function collect(){var a=document.getElementsByName('chk'),v='';for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><a href="speclist.aspx">规格管理</a> <a href="addspec.aspx">添加规格</a></p>
  <table>
    <tr><th></th><th>ID</th><th>类型名称</th><th>规格</th><th>属性</th><th>操作</th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="chk" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td>
          <td><%# getname(Eval("typename").ToString(), Eval("attributes").ToString()) %></td>
          <td><%# SpaceVal(Eval("standardid").ToString()) %></td><td><%# Spaceback(Eval("id").ToString()) %></td>
          <td><a href="ProType_Modify.aspx?tid=<%# Eval("id") %>">修改</a>
            <a href="Pro_Type.aspx?articleId=<%# Eval("id") %>&actionDel=del" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除选中" OnClientClick="collect();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
