<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="webconfiglist.aspx.cs" Inherits="DalvoDor.Web.admin.AdminUser.webconfiglist" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>管理员列表</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:BoundField DataField="username" HeaderText="登录名" />
      <asp:BoundField DataField="realName" HeaderText="真实姓名" />
      <asp:TemplateField HeaderText="多人登录"><ItemTemplate><%# GetJJ(Convert.ToBoolean(Eval("IsManyUserLogin") == DBNull.Value ? false : Eval("IsManyUserLogin"))) %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="lastLoginIP" HeaderText="IP" />
      <asp:BoundField DataField="lastLoginTime" HeaderText="最后登录" />
      <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("CX_Stat").ToString() == "1" ? "正常" : "禁用" %></ItemTemplate></asp:TemplateField>
      <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
    </Columns>
  </asp:GridView>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
