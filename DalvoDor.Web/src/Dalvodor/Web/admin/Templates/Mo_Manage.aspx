<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>模板方案管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Mo_Add.aspx">添加模板方案</a></p>
  <table>
    <tr><th>编号</th><th>方案名称</th><th>方案描述</th><th>默认</th><th></th></tr>
    <asp:Repeater ID="Programme_List" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("TP_ID") %></td><td><%# Eval("TP_Name") %></td><td><%# Eval("TP_Des") %></td><td><%# Eval("TP_IsDefault").ToString() == "1" ? "是" : "否" %></td>
          <td><a href="Mo_ModiNameDes.aspx?TPID=<%# Eval("TP_ID") %>">修改</a>
            <a href="Mo_TemplateContent_Manage.aspx?TP_ID=<%# Eval("TP_ID") %>">模板管理</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
