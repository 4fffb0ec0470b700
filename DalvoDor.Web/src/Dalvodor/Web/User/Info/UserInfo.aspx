<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo.aspx.cs" Inherits="DalvoDor.Web.User.Info.UserInfo" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>基本资料</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>基本资料（<%= username %>）</h3>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>会员名：<asp:Label ID="uName" runat="server" /></p>
  <p>电子邮箱：<asp:TextBox ID="email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="email" ErrorMessage="请填写电子邮箱" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮箱格式不正确" Display="Dynamic" /></p>
  <p>密码提示问题：<asp:TextBox ID="question" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="question" ErrorMessage="请填写密码提示问题" Display="Dynamic" /></p>
  <p>密码提示答案：<asp:TextBox ID="key" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="key" ErrorMessage="请填写密码提示答案" Display="Dynamic" /></p>
  <p>性别：<asp:RadioButtonList ID="sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
      <asp:ListItem Value="男">男</asp:ListItem>
      <asp:ListItem Value="女">女</asp:ListItem>
      <asp:ListItem Value="">保密</asp:ListItem>
    </asp:RadioButtonList></p>
  <p>真实姓名：<asp:TextBox ID="rname" runat="server" /></p>
  <p>电话：<asp:TextBox ID="tel" runat="server" /></p>
  <p>地址：<asp:TextBox ID="addr" runat="server" /></p>
  <p>QQ：<asp:TextBox ID="qq" runat="server" /></p>
  <p>MSN：<asp:TextBox ID="msn" runat="server" /></p>
  <p>出生日期：<asp:TextBox ID="borndate" runat="server" /></p>
  <p>传真：<asp:TextBox ID="fax" runat="server" /></p>
  <p>邮编：<asp:TextBox ID="post" runat="server" /></p>
  <p>个人主页：<asp:TextBox ID="homeurl" runat="server" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="保存" OnClick="modiBtn_Click" /></p>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
