<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Counters.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.Counters" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>访问记录</title></head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th></th><th>编号</th><th>IP</th><th>访问次数</th><th>首次访问</th><th>最后访问</th><th></th></tr>
    <asp:Repeater ID="counterist" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" onclick="var v=document.getElementById('valuelist');v.value=this.checked?v.value+'<%# Eval("id") %>,':v.value.replace('<%# Eval("id") %>,','');" /></td>
          <td><%# Eval("id") %></td><td><%# Eval("ip") %></td><td><%# Eval("counts") %></td><td><%# Eval("adddate") %></td><td><%# Eval("lastdate") %></td>
          <td><a href="Counters.aspx?action=del&amp;delid=<%# Eval("id") %>">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选" OnClick="delBtn_OnClick" />
</form>
</body>
</html>
