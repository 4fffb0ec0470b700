<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="speclist.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.speclist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>规格管理</title>
<script type="text/javascript">function collect(){var a=document.getElementsByName('chk'),v='';for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('valuelist').value=v;}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><a href="addspec.aspx">添加规格</a> <a href="Pro_Type.aspx">商品类型</a></p>
  <table>
    <tr><th></th><th>ID</th><th>规格名称</th><th>规格值</th><th>说明</th><th>操作</th></tr>
    <asp:Repeater ID="respce" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="chk" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td>
          <td><%# CutString(Eval("standardname").ToString(), Eval("id").ToString(), Eval("standardtyoe").ToString()) %></td>
          <td><%# Eval("standardtyoe") %></td><td><%# Eval("standardnote") %></td>
          <td><a href="space_Modify.aspx?spaceid=<%# Eval("id") %>">修改</a>
            <a href="speclist.aspx?spaceid=<%# Eval("id") %>&actionDel=del" onclick="return confirm('确定要删除吗？');">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= stat %><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除选中" OnClientClick="collect();" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
