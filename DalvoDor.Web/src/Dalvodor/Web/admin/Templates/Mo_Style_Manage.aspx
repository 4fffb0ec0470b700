<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../../../RalreVan/Web/admin/Templates/Mo_Style_Manage.aspx.cs" Inherits="RalreVan.Web.admin.Templates.Mo_Style_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>CSS样式管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Mo_Style_Add.aspx">添加CSS样式</a></p>
  <table>
    <tr><th>编号</th><th>样式名称</th><th>文件</th><th>模板方案</th><th></th></tr>
    <asp:Repeater ID="Css_List" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("Css_ID") %></td><td><%# Eval("Css_Name") %></td>
          <td><a href="/Skins/Css/<%# Eval("Css_FileName") %>.css"><%# Eval("Css_FileName") %>.css</a></td>
          <td><%# ShowTP(Eval("Css_TP").ToString()) %></td>
          <td><a href="Mo_Style_Manage.aspx?Css_ID=<%# Eval("Css_ID") %>&amp;cssName=<%# Server.UrlEncode(Eval("Css_FileName").ToString()) %>&amp;action=del">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
</form>
</body>
</html>
