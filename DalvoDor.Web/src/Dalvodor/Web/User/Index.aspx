<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="DalvoDor.Web.User.Index" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <div id="summary">
    <p>欢迎您，<span id="uname"><%= username %></span>（<%= name %>）</p>
    <p>登录次数：<span id="logintimes"><%= Longin %></span> 上次登录：<%= date %></p>
    <p>订单：<span id="ordernum"><%= no %></span> 个　已回复留言：<span id="msgnum"><%= num %></span> 条</p>
    <asp:LinkButton ID="goout" runat="server" OnClick="goout_Click">退出</asp:LinkButton>
  </div>
  <table id="orders">
    <tr><th>订单号</th><th>金额</th><th>下单时间</th><th>状态</th><th></th></tr>
    <asp:Repeater ID="respcar" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("cart_OrderNo") %></td>
          <td><%# Eval("cart_Amount") %></td>
          <td><%# Eval("cart_AddDate") %></td>
          <td><%# GetSureOrder(Eval("isfa").ToString(), Eval("isshou").ToString()) %></td>
          <td><a href="Order/OrderDetail.aspx?od=<%# Eval("cart_ID") %>&amp;on=<%# Eval("cart_OrderNo") %>">查看</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <div id="news"><h4>最新动态</h4><ul><%= getnew() %></ul></div>
  <div id="notice"><h4>公告通知</h4><ul><%= getno() %></ul></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
