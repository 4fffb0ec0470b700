<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User_Modi.aspx.cs" Inherits="DalvoDor.Web.admin.User.User_Modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改会员资料</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>会员名：<asp:Label ID="uName" runat="server" /></p>
  <p>会员等级：<asp:DropDownList ID="bdlever" runat="server" /></p>
  <p>积分：<asp:TextBox ID="score" runat="server" /></p>
  <p>电子邮箱：<asp:TextBox ID="email" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="email" ErrorMessage="请填写电子邮箱！" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮箱格式不正确！" /></p>
  <p>新密码：<asp:TextBox ID="txtpwd" runat="server" TextMode="Password" />（不修改请留空）<asp:HiddenField ID="hiddpwd" runat="server" /></p>
  <p>真实姓名：<asp:TextBox ID="rname" runat="server" /></p>
  <p>电话：<asp:TextBox ID="tel" runat="server" /></p>
  <p>地址：<asp:TextBox ID="addr" runat="server" /></p>
  <p>QQ：<asp:TextBox ID="qq" runat="server" /></p>
  <p>MSN：<asp:TextBox ID="msn" runat="server" /></p>
  <p>出生日期：<asp:TextBox ID="borndate" runat="server" /></p>
  <p>传真：<asp:TextBox ID="fax" runat="server" /></p>
  <p>邮编：<asp:TextBox ID="post" runat="server" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /></p>
</form>
</body>
</html>
