<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BuyOrder.aspx.cs" Inherits="DalvoDor.Web.Shopping.BuyOrder" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>订单提交成功</title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<p><asp:Label ID="msg" runat="server" /></p>
<p><asp:Label ID="ordermsg" runat="server" /></p>
<div><asp:Label ID="paymsg" runat="server" /></div>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
