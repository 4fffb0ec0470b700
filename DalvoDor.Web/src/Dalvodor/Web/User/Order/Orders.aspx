<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Orders.aspx.cs" Inherits="DalvoDor.Web.User.Order.Orders" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的订单</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>我的订单（<%= username %>）</h3>
  <p><asp:Button ID="searchBtn" runat="server" Text="查询" OnClick="searchBtn_Click" /></p>
  <table id="orderlist">
    <tr><th>订单号</th><th>金额</th><th>下单时间</th><th>付款</th><th>发货</th><th></th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><a href="OrderDetail.aspx?od=<%# Eval("cart_ID") %>&amp;on=<%# Eval("cart_OrderNo") %>"><%# Eval("cart_OrderNo") %></a></td>
          <td><%# Eval("cart_Amount") %></td>
          <td><%# Eval("cart_AddDate") %></td>
          <td><%# Eval("cart_IsPay").ToString() == "1" ? "已付款" : "未付款" %></td>
          <td><%# getorder(Eval("isfa").ToString()) %></td>
          <td><a href="OrderDetail.aspx?od=<%# Eval("cart_ID") %>&amp;on=<%# Eval("cart_OrderNo") %>">查看</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
