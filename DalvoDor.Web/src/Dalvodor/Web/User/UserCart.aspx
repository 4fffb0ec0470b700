<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserCart.aspx.cs" Inherits="DalvoDor.Web.User.UserCart" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的购物车</title>
<script type="text/javascript">
// the cart's quantity boxes (newsum0, newsum1 ...): change the number and send the cart form again
var setAmount = {
    box: function (id) { return document.getElementById(id.replace('#', '')); },
    send: function () { document.forms['buyForm'].submit(); },
    reduce: function (id) { var b = this.box(id); if (parseInt(b.value, 10) > 1) { b.value = parseInt(b.value, 10) - 1; this.send(); } },
    add: function (id, i, max) { var b = this.box(id); var n = parseInt(b.value, 10) + 1; if (max <= 0 || n <= max) { b.value = n; this.send(); } },
    modify: function (id, i, max) { var b = this.box(id); var n = parseInt(b.value, 10); if (!(n > 0)) { n = 1; } if (max > 0 && n > max) { n = max; } b.value = n; this.send(); }
};
// a guest's checkout button (Getuseradmin): the member sign-in page, which comes back to the cart
function loginplayopen() { parent.location.href = '/login/Login.html?url=' + encodeURIComponent('/Shopping/Cart.aspx'); }
</script>
</head>
<body>
<form id="Form1" runat="server" action="/User/UserCart.aspx">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
</form>
<h2><%= username %> 的购物车（共 <span id="cartsum"><%= temp %></span> 件）</h2>
<div id="mycart"><%= myCart %></div>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
