<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderDetail.aspx.cs" Inherits="DalvoDor.Web.admin.Order.OrderDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单详情</title></head>
<body>
<form id="form1" runat="server">
  <h3>订单号：<asp:Label ID="msg" runat="server" /></h3>
  <table>
    <tr><th>商品</th><th>数量</th><th>单价</th><th>规格</th><th>物流</th><th>处理</th><th></th></tr>
    <asp:Repeater ID="productlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("o_PName") %></td>
          <td><%# Eval("o_PSum") %></td>
          <td><%# GetMoney(Eval("o_PPrice").ToString()) %></td>
          <td><%# Eval("o_typestu") %></td>
          <td><%# GetPayphydion(Eval("o_phy").ToString(), Eval("o_IsDeal").ToString(), Eval("o_back").ToString()) %></td>
          <td><%# Eval("o_IsDeal").ToString() == "1" ? "已处理 <a href='OrderDetail.aspx?action=deal&deal=0&oid=" + Eval("o_ID") + "'>设为未处理</a>" : "未处理 <a href='OrderDetail.aspx?action=deal&deal=1&oid=" + Eval("o_ID") + "'>设为已处理</a>" %></td>
          <td><a href="OrderDetail.aspx?action=del&oid=<%# Eval("o_ID") %>">删除</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <asp:Repeater ID="info" runat="server">
    <ItemTemplate>
      <p>会员：<%# Eval("cart_UIDname") %> 金额：<%# GetMoney(Eval("cart_Amount").ToString()) %> 下单时间：<%# Eval("cart_AddDate") %></p>
      <p>付款方式：<%# GetPayWayName(Eval("payway").ToString()) %> <%# Eval("cart_IsPay").ToString() == "1" ? "已付款" : "未付款" %></p>
      <p>配送方式：<%# GetDeliveryName(Eval("deliid").ToString(), "") %> <%# getorder(Eval("isfa").ToString()) %></p>
      <p>收货人：<%# Eval("suser") %> 电话：<%# Eval("stel") %> <%# Eval("stel2") %> 地址：<%# Eval("saddr") %> 邮编：<%# Eval("spost") %> 邮箱：<%# Eval("semail") %></p>
      <p>留言：<%# Eval("cart_Des") %></p>
    </ItemTemplate>
  </asp:Repeater>
  <p>订单批注：<asp:Label ID="msgpz" runat="server" /></p>
  <asp:TextBox ID="pz" runat="server" TextMode="MultiLine" />
  <asp:Button ID="Button1" runat="server" Text="提交批注" OnClick="Button1_Click" />
</form>
</body>
</html>
