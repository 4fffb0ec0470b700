<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_CusLabelManage.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_CusLabelManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>自定义标签管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Mo_CustomLabel_Add.aspx">添加自定义标签</a></p>
  <table>
    <tr><th>编号</th><th>标签名称</th><th>分类</th><th>描述</th><th>内容</th><th>时间</th><th></th></tr>
    <asp:Repeater ID="CusLabel_List" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("CusLabel_ID") %></td><td><%# Eval("CusLabel_Name") %></td>
          <td><a href="Mo_CusLabelManage.aspx?LabelKindID=<%# Eval("CusLabel_Kind") %>"><%# GetKindName(Eval("CusLabel_Kind").ToString()) %></a></td>
          <td><%# Eval("CusLabel_Des") %></td><td><%# Server.HtmlEncode(CutString(Eval("CusLabel_Content").ToString())) %></td><td><%# Eval("CusLabel_Date") %></td>
          <td><a href="Mo_ViewCusLabel.aspx?LabelID=<%# Eval("CusLabel_ID") %>&amp;LabelName=<%# Server.UrlEncode(Eval("CusLabel_Name").ToString()) %>">预览</a>
            <a href="Mo_CusLabelManage.aspx?LabelID=<%# Eval("CusLabel_ID") %>&amp;action=del">删除</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
