<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="progral.cs" Inherits="DalvoDor.Web.admin.Pro.progral" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>积分兑换发货</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
  <table>
    <tr><th>收货人：</th><td><asp:Label ID="lebname" runat="server" /></td></tr>
    <tr><th>电话：</th><td><asp:Label ID="lebphon" runat="server" /></td></tr>
    <tr><th>地址：</th><td><asp:Label ID="lebstes" runat="server" /></td></tr>
    <tr><th>配送方式：</th><td><asp:DropDownList ID="DBphy" runat="server" /></td></tr>
    <tr><th>发货单号：</th><td><asp:TextBox ID="vipprice" runat="server" /></td></tr>
  </table>
  <p><asp:Button ID="modiBtn" runat="server" Text="发货" OnClick="modiBtn_Click" /></p>
</form>
</body>
</html>
