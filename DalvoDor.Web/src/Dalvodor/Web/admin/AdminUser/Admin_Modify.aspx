<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Modify.aspx.cs" Inherits="DalvoDor.Web.admin.AdminUser.Admin_Modify" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改管理员</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>登录名：<asp:TextBox ID="adminn" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="adminn" ErrorMessage="请填写登录名！" /></p>
  <p>真实姓名：<asp:TextBox ID="adminRealName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="adminRealName" ErrorMessage="请填写真实姓名！" /></p>
  <p>性别：<asp:RadioButtonList ID="adminSex" runat="server" RepeatDirection="Horizontal">
      <asp:ListItem Value="1">男</asp:ListItem>
      <asp:ListItem Value="0">女</asp:ListItem>
    </asp:RadioButtonList></p>
  <p>密码：<asp:TextBox ID="adminPassword" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="adminPassword" ErrorMessage="请填写密码！" /></p>
  <p>确认密码：<asp:TextBox ID="adminPasswordAgain" runat="server" TextMode="Password" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="adminPasswordAgain" ControlToCompare="adminPassword" ErrorMessage="两次输入的密码不一致！" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="adminPasswordAgain" ErrorMessage="请再次填写密码！" /></p>
  <p><asp:Button ID="adminAdd" runat="server" Text="修改" OnClick="adminAdd_Click" /> <a href="Admin_Add.aspx">返回</a></p>
</form>
</body>
</html>
