<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Delivery_Modi.aspx.cs" Inherits="DalvoDor.Web.admin.PayType.Delivery_Modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改配送方式</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>配送方式：<asp:TextBox ID="dname" runat="server" MaxLength="20" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="dname" ErrorMessage="请填写配送方式名称！" /></p>
  <p>描述：<asp:TextBox ID="ddes" runat="server" TextMode="MultiLine" /></p>
  <p><asp:CheckBox ID="flag" runat="server" Text="启用" /></p>
  <p><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /> <a href="Delivery_Manage.aspx">配送方式管理</a></p>
</form>
</body>
</html>
