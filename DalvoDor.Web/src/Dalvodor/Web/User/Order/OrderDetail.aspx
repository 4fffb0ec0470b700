<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderDetail.aspx.cs" Inherits="DalvoDor.Web.User.Order.OrderDetail" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>订单详情</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3><asp:Label ID="msg" runat="server" /></h3>
  <table id="productlist">
    <tr><th></th><th>商品</th><th>数量</th><th>单价</th><th>规格</th><th>物流</th></tr>
    <asp:Repeater ID="productlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><img src="<%# Getpic(Eval("o_PID").ToString()) %>" width="47" height="47" alt="" /></td>
          <td><%# Eval("o_PName") %></td>
          <td><%# Eval("o_PSum") %></td>
          <td><%# GetMoney(Eval("o_PPrice").ToString()) %></td>
          <td><%# Eval("o_typestu") %></td>
          <td><%# GetPayphydion(Eval("o_phy").ToString(), Eval("o_back").ToString()) %></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <asp:Repeater ID="info" runat="server">
    <ItemTemplate>
      <p>订单号：<%# Eval("cart_OrderNo") %> 金额：<%# GetMoney(Eval("cart_Amount").ToString()) %> 下单时间：<%# Eval("cart_AddDate") %></p>
      <p>付款方式：<%# GetPayWayName(Eval("payway").ToString()) %> <%# Eval("cart_IsPay").ToString() == "1" ? "已付款" : "未付款" %></p>
      <p>配送方式：<%# GetDeliveryName(Eval("deliid").ToString()) %> <%# getorder(Eval("isfa").ToString()) %></p>
      <p>收货人：<%# Eval("suser") %> 电话：<%# Eval("stel") %> <%# Eval("stel2") %> 地址：<%# Eval("saddr") %> 邮编：<%# Eval("spost") %> 邮箱：<%# Eval("semail") %></p>
      <p>留言：<%# Eval("cart_Des") %></p>
    </ItemTemplate>
  </asp:Repeater>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
