<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StandardPay.aspx.cs" Inherits="DalvoDor.Web.Alipays.StandardPay" %>
<!DOCTYPE html>
<html>
<head><title>支付宝支付</title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
