<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetPass.aspx.cs" Inherits="DalvoDor.Web.User.GetPass" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <asp:Panel ID="firstpanel" runat="server">
    <p>会员名：<asp:TextBox ID="uname" runat="server" />
      <asp:RequiredFieldValidator ID="checkuanme" runat="server" ControlToValidate="uname" ErrorMessage="请填写会员名" Display="Dynamic" /></p>
    <p>密码提示问题：<asp:TextBox ID="passqst" runat="server" />
      <asp:RequiredFieldValidator ID="checkqst" runat="server" ControlToValidate="passqst" ErrorMessage="请填写密码提示问题" Display="Dynamic" /></p>
    <p>密码提示答案：<asp:TextBox ID="passkey" runat="server" />
      <asp:RequiredFieldValidator ID="checkkey" runat="server" ControlToValidate="passkey" ErrorMessage="请填写密码提示答案" Display="Dynamic" /></p>
    <p><asp:Button ID="findBtn" runat="server" Text="下一步" OnClick="findBtn_Click" /></p>
  </asp:Panel>
  <asp:Panel ID="secpanel" runat="server" Visible="false">
    <p>新密码：<asp:TextBox ID="newpwd" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator ID="checknewpwd" runat="server" ControlToValidate="newpwd" ErrorMessage="请填写新密码" Display="Dynamic" />
      <asp:RegularExpressionValidator ID="checknewpwdformat" runat="server" ControlToValidate="newpwd" ValidationExpression="[0-9a-zA-Z_]+" ErrorMessage="密码只能是字母、数字和下划线" Display="Dynamic" /></p>
    <p>确认新密码：<asp:TextBox ID="newcpwd" runat="server" TextMode="Password" />
      <asp:CompareValidator ID="checknewpwdsame" runat="server" ControlToValidate="newcpwd" ControlToCompare="newpwd" ErrorMessage="两次输入的新密码不一致" Display="Dynamic" />
      <asp:RequiredFieldValidator ID="checknewcpwd" runat="server" ControlToValidate="newcpwd" ErrorMessage="请确认新密码" Display="Dynamic" />
      <asp:RegularExpressionValidator ID="checknewcpwdformat" runat="server" ControlToValidate="newcpwd" ValidationExpression="[0-9a-zA-Z_]+" ErrorMessage="密码只能是字母、数字和下划线" Display="Dynamic" /></p>
    <p><asp:Button ID="changeBtn" runat="server" Text="修改密码" OnClick="changeBtn_Click" /></p>
  </asp:Panel>
</form>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
