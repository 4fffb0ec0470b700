<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="userLift.ascx.cs" Inherits="DalvoDor.Web.User.userLift" %>
<div id="userlift">
  <p>会员：<%= username %>（<%= grod %>）</p>
  <p>姓名：<%= name %> 性别：<%= sex %> 注册：<%= date %></p>
  <ul>
    <li><a href="/User/Index.aspx">会员中心首页</a></li>
    <li><a href="/User/Order/Orders.aspx">我的订单</a></li>
    <li><a href="/User/UserCart.aspx">我的购物车</a></li>
    <li><a href="/User/Favourite/MyFavourite.aspx">我的收藏</a></li>
    <li><a href="/User/Info/UserInfo.aspx">基本资料</a></li>
    <li><a href="/User/Info/Pwd_Modi.aspx">修改密码</a></li>
    <li><a href="/User/Info/Receiving.aspx">收货地址</a></li>
    <li><a href="/User/Msg/addMsg.aspx?type=1">投诉</a> <a href="/User/Msg/addMsg.aspx?type=2">建议</a> <a href="/User/Msg/addMsg.aspx?type=3">咨询</a></li>
    <li><a href="/User/Msg/list.aspx">我的留言</a></li>
    <li><a href="/User/Score/userscore.aspx">我的积分</a></li>
    <li><a href="/User/Score/scorelist.aspx">积分兑换记录</a></li>
  </ul>
  <asp:LinkButton ID="linkbin" runat="server" OnClick="exitbtn_Click" CausesValidation="false">退出登录</asp:LinkButton>
</div>
