<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pwd_Modi.aspx.cs" Inherits="DalvoDor.Web.User.Info.Pwd_Modi" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>修改密码（<%= username %>）</h3>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>旧密码：<asp:TextBox ID="oldpwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="oldpwd" ErrorMessage="请填写旧密码" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="oldpwd" ValidationExpression="[0-9a-zA-Z_]+" ErrorMessage="密码只能是字母、数字和下划线" Display="Dynamic" /></p>
  <p>新密码：<asp:TextBox ID="newpwd" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="newpwd" ErrorMessage="请填写新密码" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="newpwd" ValidationExpression="[0-9a-zA-Z_]+" ErrorMessage="密码只能是字母、数字和下划线" Display="Dynamic" /></p>
  <p>确认新密码：<asp:TextBox ID="newcpwd" runat="server" TextMode="Password" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="newcpwd" ControlToCompare="newpwd" ErrorMessage="两次输入的新密码不一致" Display="Dynamic" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="newcpwd" ErrorMessage="请确认新密码" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="newcpwd" ValidationExpression="[0-9a-zA-Z_]+" ErrorMessage="密码只能是字母、数字和下划线" Display="Dynamic" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /></p>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
