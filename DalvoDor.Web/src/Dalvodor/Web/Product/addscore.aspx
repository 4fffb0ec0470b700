<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addscore.aspx.cs" Inherits="DalvoDor.Web.Product.addscore" %>
<%@ Register Src="~/controls/allHead.ascx" TagName="allHead" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>积分兑换</title></head>
<body>
<uc:allHead ID="allHead1" runat="server" />
<form id="Form1" runat="server">
  <input type="hidden" id="hiddes" runat="server" />
  <input type="hidden" id="Hidcbox" runat="server" />
  <asp:HiddenField ID="htddid" runat="server" />
  <asp:HiddenField ID="hidcar" runat="server" />
  <p>商品：<a href="ProInfo.aspx?id=<%= pid %>"><%= name %></a> <%= tyonam %>（<asp:Label ID="labnum" runat="server" />）</p>
  <p>兑换所需积分：<asp:Label ID="lblpro" runat="server" />　您的积分：<asp:Label ID="lblusers" runat="server" /></p>
  <p>兑换数量：<input type="text" id="txtnum" runat="server" size="3" />（每人限兑 <%= Sto %>）　<asp:Label ID="lblsc" runat="server" /></p>
  <div>收货地址：<br /><%= getred() %></div>
  <p>收货人：<asp:TextBox ID="txtname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtname" ErrorMessage="请填写收货人" /></p>
  <p>电话：<asp:TextBox ID="txtphon" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtphon" ErrorMessage="请填写电话" /></p>
  <p>地址：<asp:TextBox ID="txttest" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txttest" ErrorMessage="请填写地址" /></p>
  <p><asp:Button ID="btnadd" runat="server" Text="确认兑换" OnClick="btnadd_Click1" /></p>
</form>
<uc:allBottom ID="allBottom1" runat="server" />
</body>
</html>
