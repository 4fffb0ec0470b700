<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PayType_Modi.aspx.cs" Inherits="DalvoDor.Web.admin.PayType.PayType_Modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>支付方式</title></head>
<body>
<form id="form1" runat="server">
  <h3><%= nsm %>支付方式</h3>
  <p>支付方式：<asp:DropDownList ID="DropName" runat="server">
      <asp:ListItem Value="1">支付宝</asp:ListItem>
      <asp:ListItem Value="2">财付通</asp:ListItem>
      <asp:ListItem Value="3">网银在线</asp:ListItem>
    </asp:DropDownList></p>
  <p>接口名称：<asp:TextBox ID="interfaceName" runat="server" />
    <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="interfaceName" OnServerValidate="CustomValidator1_ServerValidate" /></p>
  <p>账号：<asp:TextBox ID="txtID" runat="server" /></p>
  <p>密钥：<asp:TextBox ID="txtKey" runat="server" /></p>
  <p>合作者身份：<asp:TextBox ID="txtPrentID" runat="server" /></p>
  <p><asp:CheckBox ID="chbopen" runat="server" Text="启用" /></p>
  <p>邮箱：<asp:TextBox ID="txtEmail" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确！" /></p>
  <p>支持货币：<asp:CheckBoxList ID="chblHuoBi" runat="server" RepeatDirection="Horizontal"><asp:ListItem>人民币</asp:ListItem></asp:CheckBoxList></p>
  <p>描述：<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></p>
  <p><asp:Button ID="btnSure" runat="server" Text="添加" OnClick="btnSure_Click" /> <a href="PayType_Manage.aspx">返回</a></p>
</form>
</body>
</html>
