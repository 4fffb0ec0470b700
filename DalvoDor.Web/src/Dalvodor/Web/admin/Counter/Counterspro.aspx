<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Counterspro.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.Counterspro" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员等级统计</title></head>
<body>
<form id="form1" runat="server">
  <p>注册日期：<asp:TextBox ID="createDate" runat="server" /> 至 <asp:TextBox ID="createDate_text" runat="server" />
    <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <table>
    <tr><th>会员等级</th><th>会员数</th><th>订单数</th><th>订单金额</th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("gradeName") %></td><td><%# getuser(Eval("id").ToString()) %></td><td><%# getgrid(Eval("id").ToString()) %></td><td><%# getgrprice(Eval("id").ToString()) %></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
