<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="allHead.ascx.cs" Inherits="DalvoDor.Web.controls.allHead" %>
<div id="allhead">
  <div><a href="/"><%= webname %></a> <%= webDir %></div>
  <div><a href="/Shopping/Cart.aspx">购物车（<span id="cartnum"><%= temp %></span>件）</a></div>
  <form action="/Product/Pro.aspx" method="get">
    <input type="text" name="keywords" /> <input type="submit" value="搜索" /> 热搜：<%= getkay() %>
  </form>
  <div><a href="/Product/Pro.aspx">全部分类</a><%= classname %></div>
  <div><%= classlist %></div>
</div>
