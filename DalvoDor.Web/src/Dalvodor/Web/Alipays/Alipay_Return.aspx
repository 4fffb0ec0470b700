<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Return.aspx.cs" Inherits="DalvoDor.Web.Alipays.Alipay_Return" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><title>支付宝支付结果</title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<p><%= retstr %></p>
<p><a href="/User/Order/Orders.aspx">我的订单</a></p>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
