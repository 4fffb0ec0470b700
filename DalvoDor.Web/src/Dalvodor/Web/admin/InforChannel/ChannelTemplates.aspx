<%@ Page Language="C#" MasterPageFile="~/admin/images/Admin.master" AutoEventWireup="true" CodeBehind="ChannelTemplates.aspx.cs" Inherits="DalvoDor.Web.admin.InforChannel.ChannelTemplates" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <table>
    <tr><th>ID</th><th>频道</th><th>模板类型</th><th>操作</th></tr>
    <asp:Repeater ID="rptTemplates" runat="server">
      <ItemTemplate>
        <tr><td><%# Eval("MT_ID") %></td><td><%# Eval("ChannelID") %></td>
          <td><%# Eval("type") %></td>
          <td><a href="CTAdd.aspx?id=<%# Eval("MT_ID") %>&amp;channelID=<%# Eval("ChannelID") %>">修改</a></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= pagertext %></div>
</asp:Content>
