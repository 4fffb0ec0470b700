<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="DalvoDor.Web.User.Msg.list" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的留言</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>我的留言（<%= username %>）</h3>
  <table id="msglist">
    <tr><th>类型</th><th>标题</th><th>内容</th><th>时间</th><th>回复</th></tr>
    <asp:Repeater ID="orderlist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# GetTypeName(Eval("msg_type").ToString()) %></td>
          <td><%# Eval("msg_Title") %></td>
          <td><%# Eval("msg_Content") %></td>
          <td><%# Eval("msg_Date") %></td>
          <td><%# Eval("msg_BackDes") %> <%# Eval("msg_BackDate") %></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= ShowPageText %></div>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
