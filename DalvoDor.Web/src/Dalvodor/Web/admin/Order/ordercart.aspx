<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ordercart.aspx.cs" Inherits="DalvoDor.Web.admin.Order.ordercart" %>
<%@ Register Assembly="dotnetCHARTING" Namespace="dotnetCHARTING" TagPrefix="dotnet" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单统计</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:DropDownList ID="dborderyeal" runat="server" /> 年
    <asp:DropDownList ID="dbordermath" runat="server">
      <asp:ListItem Value="0" Text="全年" />
      <asp:ListItem Value="1" Text="1月" /><asp:ListItem Value="2" Text="2月" /><asp:ListItem Value="3" Text="3月" />
      <asp:ListItem Value="4" Text="4月" /><asp:ListItem Value="5" Text="5月" /><asp:ListItem Value="6" Text="6月" />
      <asp:ListItem Value="7" Text="7月" /><asp:ListItem Value="8" Text="8月" /><asp:ListItem Value="9" Text="9月" />
      <asp:ListItem Value="10" Text="10月" /><asp:ListItem Value="11" Text="11月" /><asp:ListItem Value="12" Text="12月" />
    </asp:DropDownList>
    <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <div><dotnet:Chart ID="Chart1" runat="server" /></div>
  <ul>
    <li>订单总额：<span id="priceall"><%= priceall %></span></li>
    <li>订单总数：<span id="numberall"><%= numberall %></span></li>
    <li>已付款订单总额：<span id="userall"><%= userall %></span></li>
    <li>已付款订单数：<span id="doubs"><%= doubs %></span></li>
  </ul>
  <table>
    <tr><th>订单号</th><th>会员</th><th>金额</th><th>支付方式</th><th>配送方式</th><th>已付款</th><th>下单时间</th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("cart_OrderNo") %></td><td><%# ShowUserName(Eval("cart_UID").ToString()) %></td><td><%# GetMoney(Eval("cart_Amount").ToString(), Eval("deliid").ToString()) %></td>
          <td><%# GetPayWayName(Eval("payway").ToString()) %></td><td><%# GetDeliveryName(Eval("deliid").ToString()) %></td><td><%# Eval("cart_IsPay") %></td><td><%# Eval("cart_AddDate") %></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
