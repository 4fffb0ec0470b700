<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userscore.aspx.cs" Inherits="DalvoDor.Web.User.Score.userScore" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的积分</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>我的积分（<%= username %>）</h3>
  <p>当前积分：<asp:Label ID="msg" runat="server" /></p>
  <p>积分说明：<asp:Label ID="msgdes" runat="server" /></p>
  <table id="scorelist">
    <tr><th>商品</th><th>品牌</th><th>类别</th><th>积分</th><th>数量</th><th>时间</th><th>状态</th></tr>
    <asp:Repeater ID="prolist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# GetName(Eval("proid").ToString()) %></td>
          <td><%# Getpinpai(Eval("proid").ToString()) %></td>
          <td><%# GetClassName(Eval("proid").ToString()) %></td>
          <td><%# Eval("integral") %></td>
          <td><%# Eval("num") %></td>
          <td><%# Eval("adddate") %></td>
          <td><%# gerhot(Convert.ToInt32(Eval("type"))) %></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
