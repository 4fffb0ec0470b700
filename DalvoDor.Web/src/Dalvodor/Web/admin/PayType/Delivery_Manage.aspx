<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Delivery_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.PayType.Delivery_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>配送方式管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Delivery.aspx">添加配送方式</a></p>
  <table>
    <tr><th>配送方式</th><th>描述</th><th>状态</th><th></th></tr>
    <asp:Repeater ID="dlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("dname") %></td>
          <td><%# Eval("ddes") %></td>
          <td><%# Eval("flag").ToString() == "1" ? "启用 <a href='Delivery_Manage.aspx?did=" + Eval("id") + "&actionFlag=0'>停用</a>" : "停用 <a href='Delivery_Manage.aspx?did=" + Eval("id") + "&actionFlag=1'>启用</a>" %></td>
          <%# getvides(Eval("id").ToString()) %>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
</form>
</body>
</html>
