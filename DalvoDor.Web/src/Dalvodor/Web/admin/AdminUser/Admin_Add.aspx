<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Add.aspx.cs" Inherits="DalvoDor.Web.admin.AdminUser.Admin_Add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>管理员</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>登录名：<input type="text" name="adminName" /></p>
  <p>真实姓名：<asp:TextBox ID="adminRealName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="adminRealName" ErrorMessage="请填写真实姓名！" /></p>
  <p>性别：<asp:RadioButtonList ID="adminSex" runat="server" RepeatDirection="Horizontal">
      <asp:ListItem Value="1" Selected="True">男</asp:ListItem>
      <asp:ListItem Value="0">女</asp:ListItem>
    </asp:RadioButtonList></p>
  <p>密码：<asp:TextBox ID="adminPassword" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="adminPassword" ErrorMessage="请填写密码！" /></p>
  <p>确认密码：<asp:TextBox ID="adminPasswordAgain" runat="server" TextMode="Password" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="adminPasswordAgain" ControlToCompare="adminPassword" ErrorMessage="两次输入的密码不一致！" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="adminPasswordAgain" ErrorMessage="请再次填写密码！" /></p>
  <p>多人登录：<asp:RadioButtonList ID="adminLogin" runat="server" RepeatDirection="Horizontal">
      <asp:ListItem Value="1">允许</asp:ListItem>
      <asp:ListItem Value="0" Selected="True">不允许</asp:ListItem>
    </asp:RadioButtonList></p>
  <p><asp:Button ID="adminAdd" runat="server" Text="添加管理员" OnClick="adminAdd_Click" /></p>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:BoundField DataField="username" HeaderText="登录名" />
      <asp:BoundField DataField="realName" HeaderText="真实姓名" />
      <asp:TemplateField HeaderText="多人登录"><ItemTemplate><%# GetJJ(Convert.ToBoolean(Eval("IsManyUserLogin") == DBNull.Value ? false : Eval("IsManyUserLogin"))) %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="lastLoginIP" HeaderText="IP" />
      <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("CX_Stat").ToString() == "1" ? "正常 <a href='Admin_Add.aspx?statusid=" + Eval("ID") + "&action=0'>禁用</a>" : "禁用 <a href='Admin_Add.aspx?statusid=" + Eval("ID") + "&action=1'>启用</a>" %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField><ItemTemplate><a href="Admin_Modify.aspx?adminid=<%# Eval("ID") %>">修改</a> <a href="admingroup.aspx?groupid=<%# Eval("ID") %>">权限</a></ItemTemplate></asp:TemplateField>
      <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
    </Columns>
  </asp:GridView>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
