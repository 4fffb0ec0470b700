<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdatePwd.aspx.cs" Inherits="DalvoDor.Web.admin.AdminUser.UpdatePwd" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="adminName" runat="server" OnLoad="adminName_Load" /></p>
  <p><asp:Label ID="lblError" runat="server" /></p>
  <p>原密码：<asp:TextBox ID="OldPwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="OldPwd" ErrorMessage="请填写原密码！" /></p>
  <p>新密码：<asp:TextBox ID="NewPwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="NewPwd" ErrorMessage="请填写新密码！" /></p>
  <p>确认新密码：<asp:TextBox ID="NewPwdValidate" runat="server" TextMode="Password" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="NewPwdValidate" ControlToCompare="NewPwd" ErrorMessage="两次输入的密码不一致！" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="NewPwdValidate" ErrorMessage="请再次填写新密码！" /></p>
  <p><asp:Button ID="submit" runat="server" Text="修改密码" OnClick="submit_Click" /></p>
</form>
</body>
</html>
