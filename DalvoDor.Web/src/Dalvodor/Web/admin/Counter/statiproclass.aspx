<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="statiproclass.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.statiproclass" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品分类销售排行</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:DropDownList ID="kind" runat="server" />
    下单日期：<asp:TextBox ID="createDate" runat="server" /> 至 <asp:TextBox ID="createDate_text" runat="server" />
    <asp:Button ID="addArtBtn" runat="server" Text="查询" OnClick="addArtBtn_Click" /></p>
  <p><%= price %></p>
  <table>
    <tr><th>名次</th><th>分类编号</th><th>销售量</th><th>销售额</th></tr>
    <asp:Repeater ID="articles" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("row_number") %></td><td><%# Eval("classID") %></td><td><%# intsum(Eval("classID").ToString()) %></td><td><%# SpaceVal(Eval("classID").ToString()) %></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
</form>
</body>
</html>
