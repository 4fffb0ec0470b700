<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="phyadd.aspx.cs" Inherits="DalvoDor.Web.admin.Phybution.phyadd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>物流公司</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>名称：<asp:TextBox ID="dname" runat="server" MaxLength="50" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="dname" ErrorMessage="请填写名称！" /></p>
  <p>网址：<asp:TextBox ID="txturl" runat="server" MaxLength="100" />
    <asp:RegularExpressionValidator ID="Regs" runat="server" ControlToValidate="txturl" ValidationExpression="https?://\S+" ErrorMessage="网址格式不正确！" /></p>
  <p>描述：<asp:TextBox ID="ddes" runat="server" TextMode="MultiLine" /></p>
  <p>电话：<asp:TextBox ID="txtphon" runat="server" MaxLength="20" /></p>
  <p><asp:Button ID="Button1" runat="server" Text="添 加" OnClick="Button1_Click" /> <a href="phylist.aspx">物流公司列表</a></p>
</form>
</body>
</html>
