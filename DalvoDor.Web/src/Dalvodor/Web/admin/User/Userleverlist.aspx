<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Userleverlist.aspx.cs" Inherits="DalvoDor.Web.admin.User.Userleverlist" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>会员等级列表</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="userlever.aspx">添加会员等级</a></p>
  <table>
    <tr><th>等级名称</th><th>折扣</th><th>所需积分</th><th>默认等级</th><th></th></tr>
    <asp:Repeater ID="msglist" runat="server">
      <ItemTemplate>
        <tr>
          <td><%# Eval("gradeName") %></td>
          <td><%# Eval("gradetage") %></td>
          <td><%# Eval("gradeintegral") %></td>
          <td><%# Eval("gradedefault").ToString() == "1" ? "是" : "否" %></td>
          <td><asp:LinkButton ID="editbtn" runat="server" Text="修改" CommandArgument='<%# Eval("id") %>' OnClick="editbtn_Click" CausesValidation="false" />
            <asp:LinkButton ID="delbtn" runat="server" Text="删除" CommandArgument='<%# Eval("id") %>' OnClick="delbtn_Click" CausesValidation="false" /></td>
        </tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <div><%= pagertext %></div>
</form>
</body>
</html>
