<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pro.aspx.cs" Inherits="DalvoDor.Web.Product.Pro" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= getkey %> 商品列表 - <%= webname %></title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<div id="listname"><a href="/">首页</a><%= listname %></div>
<div id="classes">
  <h3><%= classname %></h3>
  <asp:Repeater ID="listclass" runat="server">
    <ItemTemplate>
      <div><a href="?classid=<%# Eval("Class_ID") %>"><%# Eval("Class_Name") %></a>
      <ul><%# getclass(Convert.ToInt32(Eval("Class_ID"))) %></ul></div>
    </ItemTemplate>
  </asp:Repeater>
  <asp:Repeater ID="Repclass" runat="server">
    <HeaderTemplate><ul class="subclass"></HeaderTemplate>
    <ItemTemplate><li><a href="?classid=<%# Eval("Class_ID") %>"><%# Eval("Class_Name") %></a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
  </asp:Repeater>
</div>
<div id="brands">品牌：
  <asp:Repeater ID="listpinpai" runat="server">
    <ItemTemplate><a class="<%# pinproclass(Eval("ID").ToString()) %>" href="?classid=<%= DalvoDor.TemplateAction.Util.GetStringToInt32(Request["classid"]) %>&amp;pinpaiid=<%# Eval("ID") %>"><%# Eval("bandName") %></a> </ItemTemplate>
  </asp:Repeater>
</div>
<div id="butes"><%= semp %></div>
<div id="prices">价格：<a href="?<%= keys %>&amp;proprice=1">0-49</a> <a href="?<%= keys %>&amp;proprice=2">50-99</a> <a href="?<%= keys %>&amp;proprice=3">100-149</a> <a href="?<%= keys %>&amp;proprice=4">150-199</a> <a href="?<%= keys %>&amp;proprice=5">200-399</a> <a href="?<%= keys %>&amp;proprice=6">400以上</a></div>
<div id="prolist">共 <span id="num"><%= num %></span> 件商品
  <asp:Repeater ID="prodcutlist" runat="server">
    <HeaderTemplate><ul></HeaderTemplate>
    <ItemTemplate>
      <li><a href="ProInfo.aspx?id=<%# Eval("pro_id") %>"><img src="<%# Eval("pro_picpath") %>" width="100" height="100" alt="" /></a>
        <a class="proname" href="ProInfo.aspx?id=<%# Eval("pro_id") %>"><%# Eval("pro_type") %></a> <%# Eval("pro_brandName") %>
        市场价：￥<%# Eval("pro_price") %> 商城价：￥<%# Eval("pro_vipprice") %>
        <a href="/Shopping/Cart.aspx?proid=<%# Eval("pro_id") %>&amp;productSum=1">购买</a>
        <div><%# GetDes(Eval("pro_des").ToString(), 60) %></div></li>
    </ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
  </asp:Repeater>
</div>
<div id="pages"><%= ShowPageText %></div>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
