<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receiving.aspx.cs" Inherits="DalvoDor.Web.User.Info.Receiving" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>收货地址</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>收货地址（<%= username %>）</h3>
  <p><a href="addReceiving.aspx">添加收货地址</a></p>
  <table id="dresslist">
    <tr><th>收货人</th><th>电话</th><th>地址</th><th>邮箱</th><th>默认</th><th></th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("uname") %></td>
          <td><%# Eval("uphont") %></td>
          <td><%# Eval("uades") %></td>
          <td><%# Eval("uemail") %></td>
          <td><%# Eval("flag").ToString() == "1" ? "默认地址" : "" %></td>
          <td><a href="Receiving_Modi.aspx?dressid=<%# Eval("id") %>">修改</a> <a href="Receiving.aspx?action=del&amp;dsid=<%# Eval("id") %>" onclick="return confirm('确定删除吗？');">删除</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
