<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Order_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.Order.Order_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单管理</title></head>
<body>
<form id="form1" runat="server">
  <p>
    <asp:DropDownList ID="dbsch" runat="server">
      <asp:ListItem Value="0">订单号</asp:ListItem>
      <asp:ListItem Value="1">会员名</asp:ListItem>
    </asp:DropDownList>
    <asp:TextBox ID="txtsch" runat="server" />
    <asp:DropDownList ID="Dropding" runat="server">
      <asp:ListItem Value="0">全部订单</asp:ListItem>
      <asp:ListItem Value="1">未付款</asp:ListItem>
      <asp:ListItem Value="2">已付款未发货</asp:ListItem>
      <asp:ListItem Value="3">已发货</asp:ListItem>
      <asp:ListItem Value="4">交易完成</asp:ListItem>
    </asp:DropDownList>
    下单日期：<asp:TextBox ID="createDate" runat="server" />
    <asp:Button ID="btnseach" runat="server" Text="搜索" OnClick="searchBtn_Click" />
  </p>
  <table>
    <tr><th></th><th>订单号</th><th>会员</th><th>金额</th><th>付款方式</th><th>配送方式</th><th>下单时间</th><th>付款</th><th>发货</th><th></th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><input type="checkbox" name="orderid" value="<%# Eval("cart_ID") %>" /></td>
          <td><a href="OrderDetail.aspx?cartid=<%# Eval("cart_ID") %>"><%# Eval("cart_OrderNo") %></a></td>
          <td><%# ShowUserName(Eval("cart_UID").ToString()) %></td>
          <td><%# GetMoney(Eval("cart_Amount").ToString()) %></td>
          <td><%# GetPayWayName(Eval("payway").ToString()) %></td>
          <td><%# GetDeliveryName(Eval("deliid").ToString()) %></td>
          <td><%# Eval("cart_AddDate") %></td>
          <td><%# Eval("cart_IsPay").ToString() == "1" ? "已付款 <a href='Order_Manage.aspx?action=pay&pay=0&oid=" + Eval("cart_ID") + "'>设为未付款</a>" : "未付款 <a href='Order_Manage.aspx?action=pay&pay=1&oid=" + Eval("cart_ID") + "'>设为已付款</a>" %></td>
          <td><%# Eval("isfa").ToString() == "0" ? "未发货 <a href='Order_Manage.aspx?action=fa&fa=1&oid=" + Eval("cart_ID") + "'>设为已发货</a>" : (Eval("isfa").ToString() == "1" ? "已发货" : "已收货") %></td>
          <td><a href="OrderDetail.aspx?cartid=<%# Eval("cart_ID") %>">查看</a> <a href="Order_Manage.aspx?action=del&cartid=<%# Eval("cart_ID") %>">删除</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= strs %></div>
  <div><%= ShowPageText %></div>
  <input type="hidden" id="valuelist" runat="server" />
  <asp:Button ID="delBtn" runat="server" Text="删除所选订单" OnClick="delBtn_OnClick" OnClientClick="var v='';var c=document.getElementsByName('orderid');for(var i=0;c.length>i;i++){if(c[i].checked){v+=c[i].value+',';}}document.getElementById('valuelist').value=v;" />
</form>
</body>
</html>
