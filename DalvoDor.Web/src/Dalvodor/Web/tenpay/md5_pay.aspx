<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="md5_pay.aspx.cs" Inherits="DalvoDor.Web.tenpay.md5_pay" %>
<!DOCTYPE html>
<html>
<head><title>财付通支付</title></head>
<body>
<form id="Form1" runat="server"></form>
</body>
</html>
