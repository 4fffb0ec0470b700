<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="statipro.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.statipro" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品销售排行</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:DropDownList ID="kind" runat="server" /> <asp:DropDownList ID="brandnameList" runat="server" />
    下单日期：<asp:TextBox ID="createDate" runat="server" /> 至 <asp:TextBox ID="createDate_text" runat="server" />
    <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <table>
    <tr><th>名次</th><th>商品</th><th>单价</th><th>销售量<%= space %></th><th>销售额<%= price %></th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("row_number") %></td><td><%# Eval("o_PName") %> (<%# Eval("o_PID") %>)</td><td><%# Eval("o_PPrice") %></td><td><%# intsum(Eval("o_PID").ToString()) %></td><td><%# SpaceVal(Eval("o_PPrice").ToString(), Eval("o_PID").ToString()) %></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
