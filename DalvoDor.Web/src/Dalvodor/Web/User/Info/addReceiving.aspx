<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addReceiving.aspx.cs" Inherits="DalvoDor.Web.User.Info.addReceiving" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加收货地址</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>添加收货地址（<%= username %>）</h3>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>收货人：<asp:TextBox ID="txtname" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtname" ErrorMessage="请填写收货人" Display="Dynamic" /></p>
  <p>电子邮箱：<asp:TextBox ID="email" runat="server" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮箱格式不正确" Display="Dynamic" /></p>
  <p>电话：<asp:TextBox ID="tel" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tel" ErrorMessage="请填写电话" Display="Dynamic" /></p>
  <p>地址：<asp:TextBox ID="addr" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="addr" ErrorMessage="请填写地址" Display="Dynamic" /></p>
  <p><asp:CheckBox ID="chudess" runat="server" Text="设为默认收货地址" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="保存" OnClick="modiBtn_Click" /></p>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
