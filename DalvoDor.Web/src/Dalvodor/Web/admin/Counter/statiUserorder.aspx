<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="statiUserorder.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.statiUserorder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>会员订单排行</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:DropDownList ID="kind" runat="server" /> <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <p><%= price %></p>
  <table>
    <tr><th>名次</th><th>会员</th><th>会员等级</th><th>已付款订单数</th><th>购物金额</th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("row_number") %></td><td><%# DalvoDor.TemplateAction.UsuWebData.GetUsername(Eval("o_UID").ToString()) %> (<%# Eval("o_UID") %>)</td><td><%# userOrder(Eval("o_UID").ToString()) %></td><td><%# intsum(Eval("o_UID").ToString()) %></td><td><%# SpaceVal(Eval("o_UID").ToString()) %></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
