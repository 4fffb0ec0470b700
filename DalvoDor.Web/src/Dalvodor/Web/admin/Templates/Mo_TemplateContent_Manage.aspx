<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../../../RalreVan/Web/admin/Templates/Mo_TemplateContent_Manage.aspx.cs" Inherits="RalreVan.Web.admin.Templates.Mo_TemplateContent_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>模板管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Mo_TemplateContent_Add.aspx">添加模板</a></p>
  <table>
    <tr><th>编号</th><th>模板名称</th><th>方案</th><th>频道</th><th>类型</th><th>默认</th><th></th></tr>
    <asp:Repeater ID="Templates_List" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("Mo_ID") %></td><td><%# Eval("Mo_Name") %></td><td><%# Eval("Mo_Tp") %></td><td><%# Eval("Mo_Channel") %></td>
          <td><%# Eval("Mo_Type") %></td><td><%# Eval("Mo_IsDefault").ToString() == "1" ? "是" : "否" %></td>
          <td><a href="Mo_TemplateContent_Modi.aspx?Mo_ID=<%# Eval("Mo_ID") %>">修改</a>
            <asp:LinkButton ID="copyBTN" runat="server" Text="复制" CommandArgument='<%# Eval("Mo_ID") %>' OnClick="copyBTN_OnClick" />
            <asp:LinkButton ID="delBtn" runat="server" Text="删除" CommandArgument='<%# Eval("Mo_ID") %>' OnClick="delBtn_OnClick" /></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
