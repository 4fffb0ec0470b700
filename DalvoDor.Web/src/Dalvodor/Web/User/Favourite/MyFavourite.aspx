<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyFavourite.aspx.cs" Inherits="DalvoDor.Web.User.Favourite.MyFavourite" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的收藏</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>我的收藏（<%= username %>）</h3>
  <table id="favlist">
    <tr><th>商品</th><th>市场价</th><th>商城价</th><th>收藏时间</th><th></th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><a href="<%# GetPath(Eval("pid").ToString()) %>"><%# Eval("pname") %></a></td>
          <td><%# Eval("price") %></td>
          <td><%# Eval("vipprice") %></td>
          <td><%# Eval("adddate") %></td>
          <td><a href="MyFavourite.aspx?action=del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除吗？');">删除</a></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
