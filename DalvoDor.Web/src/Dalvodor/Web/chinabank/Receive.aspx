<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receive.aspx.cs" Inherits="DalvoDor.Web.chinabank.Receive" %>
<!DOCTYPE html>
<html>
<head><title>在线支付结果</title></head>
<body>
<p>支付结果：<%= status_msg %></p>
<p>订单号：<%= v_oid %>　金额：<%= v_amount %> <%= v_moneytype %>　支付状态：<%= v_pstatus %> <%= v_pstring %></p>
</body>
</html>
