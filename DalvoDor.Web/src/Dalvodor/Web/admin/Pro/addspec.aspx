<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addspec.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.addspec" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>添加规格</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="speclist.aspx">规格管理</a></p>
  <p><asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
  <table>
    <tr><th>规格名称：</th><td><asp:TextBox ID="ad_name" runat="server" MaxLength="20" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ad_name" ErrorMessage="请输入规格名称！" Display="Dynamic" /></td></tr>
    <tr><th>规格说明：</th><td><asp:TextBox ID="ad_des" runat="server" MaxLength="50" /></td></tr>
    <tr><th>规格值：</th><td><asp:TextBox ID="txtspace" runat="server" MaxLength="200" />（多个值用逗号分隔）
      <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtspace" ErrorMessage="请输入规格值！" Display="Dynamic" /></td></tr>
  </table>
  <p><asp:Button ID="AdAddBtn" runat="server" Text="添加" OnClick="AdAddBtn_Click" /></p>
</form>
</body>
</html>
