<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="statiall.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.statiall" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>销售统计</title></head>
<body>
<form id="form1" runat="server">
  <p>下单日期：<asp:TextBox ID="createDate" runat="server" /> 至 <asp:TextBox ID="createDate_text" runat="server" />
    <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <ul>
    <li>订单总额：<span id="priceall"><%= priceall %></span></li>
    <li>订单总数：<span id="numberall"><%= numberall %></span></li>
    <li>已付款订单总额：<span id="price"><%= price %></span></li>
    <li>已付款订单数：<span id="number"><%= number %></span></li>
    <li>注册会员总数：<span id="userall"><%= userall %></span></li>
    <li>下单会员总数：<span id="userall1"><%= userall1 %></span></li>
    <li>已付款订单/订单：<span id="doub"><%= doub %></span></li>
    <li>订单数/会员数：<span id="doubs"><%= doubs %></span></li>
    <li>会员下单率：<span id="doubs1"><%= doubs1 %></span></li>
    <li>会员平均购物额：<span id="doubs2"><%= doubs2 %></span></li>
  </ul>
</form>
</body>
</html>
