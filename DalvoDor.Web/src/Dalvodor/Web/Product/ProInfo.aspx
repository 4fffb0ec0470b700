<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProInfo.aspx.cs" Inherits="DalvoDor.Web.Product.ProInfo" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= protype %></title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<div id="listname"><a href="/">首页</a><%= listname %></div>
<asp:Repeater ID="reproinfo" runat="server">
  <ItemTemplate>
    <div id="proinfo">
      <div><a href="SProduct.aspx?pid=<%# Eval("pro_id") %>" target="_blank"><img src="<%= picpath %>" width="300" height="300" alt="" /></a></div>
      <ul id="pics"><%# gerpic(Convert.ToInt32(Eval("pro_id"))) %></ul>
      <h1><%# Eval("pro_type") %></h1>
      <div><%# Eval("pro_type1") %></div>
      <div>品牌：<%# Eval("pro_brandName") %>　型号：<%# Eval("pro_sum") %></div>
      <div>市场价：￥<%# Eval("pro_price") %>　商城价：￥<span id="vipprice"><%# Eval("pro_vipprice") %></span></div>
      <div>库存：<%# Eval("Stock") %>　已售：<%# getnum(Eval("pro_id").ToString(), "件") %>　积分：<%= points %></div>
      <div><%# getbtn(Eval("btnid").ToString(), Eval("protypeid").ToString()) %></div>
      <div><%# getstar(Eval("protypeid").ToString()) %></div>
      <form action="/Shopping/Cart.aspx" method="get">
        <input type="hidden" name="proid" value="<%# Eval("pro_id") %>" />
        <input type="hidden" name="typeid" value="" />
        数量：<input type="text" name="productSum" value="1" size="3" />
        <input type="submit" value="放入购物车" />
      </form>
      <a href="addscore.aspx?proid=<%# Eval("pro_id") %>">兑换积分商品（需要 <%# Eval("score") %> 积分）</a>
      <a href="/httphandler/getFavname.ashx?pid=<%# Eval("pro_id") %>">收藏</a>
      <div>规格参数：<%# Eval("dxguige") %> <%# Eval("djguige") %></div>
      <div id="prodes"><%# Eval("pro_des") %></div>
    </div>
  </ItemTemplate>
</asp:Repeater>
<div id="classes">
  <asp:Repeater ID="listclass" runat="server">
    <ItemTemplate><a href="Pro.aspx?classid=<%# Eval("Class_ID") %>"><%# Eval("Class_Name") %></a> </ItemTemplate>
  </asp:Repeater>
</div>
<div id="brands">
  <asp:Repeater ID="repinpailist" runat="server">
    <ItemTemplate><a href="Pro.aspx?pinpaiid=<%# Eval("ID") %>"><%# Eval("bandName") %></a> </ItemTemplate>
  </asp:Repeater>
</div>
<div id="sales"><%= Websales %></div>
<form id="form1" runat="server">
  <asp:HiddenField ID="hidsname" runat="server" />
  <asp:HiddenField ID="hidstyoe" runat="server" />
</form>
<form action="/httphandler/Commentary.ashx?page=1" method="post">
  <input type="hidden" name="pid" value="<%= pid %>" />
  <input type="submit" value="查看评论" />
</form>
<form action="/httphandler/comments_p.ashx" method="post">
  <input type="hidden" name="proid_v" value="<%= pid %>" />
  评论：<textarea name="content_v" rows="4" cols="50"></textarea>
  评分：<select name="score_v"><option>5</option><option>4</option><option>3</option><option>2</option><option>1</option></select>
  验证码：<input type="text" name="NS_Code_V" size="4" /> <img src="/httphandler/dalvodorwebrandomcode.web.ashx" alt="验证码" />
  <input type="submit" value="发表评论" />
</form>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
