<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CheckBuy.aspx.cs" Inherits="DalvoDor.Web.Shopping.CheckBuy" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>填写核对订单信息</title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<form id="form1" runat="server">
  <h3>购物清单</h3>
  <asp:Label ID="buyInfo" runat="server" />
  <asp:Panel ID="userInfoPanel" runat="server">
    <h3>收货人信息</h3>
    <asp:HiddenField ID="hidcar" runat="server" />
    <div><%= getred() %><input type="radio" name="raddess" value="0" /> 使用新地址</div>
    <p>收货人姓名：<asp:TextBox ID="rname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="rname" ErrorMessage="请填写收货人姓名" /></p>
    <p>联系电话：<asp:TextBox ID="tel" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tel" ErrorMessage="请填写联系电话" /></p>
    <p>联系电话2：<asp:TextBox ID="tel2" runat="server" /></p>
    <p>联系地址：<asp:TextBox ID="addr" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="addr" ErrorMessage="请填写联系地址" /></p>
    <p>邮政编码：<asp:TextBox ID="post" runat="server" /></p>
    <p>电子邮箱：<asp:TextBox ID="email" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮箱格式不正确" /></p>
    <p><asp:Button ID="btnst" runat="server" Text="保存为收货地址" OnClick="btnst_Click" /></p>
    <p>备注信息：<asp:TextBox ID="telldes" runat="server" TextMode="MultiLine" /></p>
    <p><asp:Button ID="modiBtn" runat="server" Text="确认收货人信息" OnClick="modiBtn_Click" /></p>
  </asp:Panel>
  <asp:Panel ID="userBuyInfoPanel" runat="server" Visible="false">
    <h3>收货人信息</h3>
    <asp:Label ID="userInfoList" runat="server" />
    <h3>支付方式</h3>
    <asp:Label ID="paytype" runat="server" />
    <h3>配送方式</h3>
    <asp:Label ID="lblpaypn" runat="server" />
    <asp:HiddenField ID="hiddpridpic" runat="server" />
    <p><asp:Button ID="orderGo" runat="server" Text="提交订单" OnClick="orderGo_Click" /></p>
  </asp:Panel>
</form>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
