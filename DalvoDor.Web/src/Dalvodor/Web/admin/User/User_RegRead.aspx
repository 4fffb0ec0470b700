<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User_RegRead.cs" Inherits="DalvoDor.Web.admin.User.User_RegRead" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员注册设置</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>会员注册：<asp:RadioButtonList ID="webOpen" runat="server" RepeatDirection="Horizontal">
      <asp:ListItem Value="1">开放</asp:ListItem>
      <asp:ListItem Value="0">关闭</asp:ListItem>
    </asp:RadioButtonList></p>
  <p>积分比例：<asp:TextBox ID="score" runat="server" /></p>
  <p>注册条款：</p>
  <textarea id="FCKeditor1" runat="server" rows="10" cols="80"></textarea>
  <p><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /></p>
</form>
</body>
</html>
