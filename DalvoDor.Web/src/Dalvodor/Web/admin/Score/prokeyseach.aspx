<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="prokeyseach.aspx.cs" Inherits="DalvoDor.Web.admin.Score.prokeyseach" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>热门搜索关键词</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="prokeylist.aspx">热门搜索管理</a></p>
  <table>
    <tr><th>关键词：</th><td><asp:TextBox ID="vipprice" runat="server" MaxLength="10" /></td></tr>
    <tr><th>排序：</th><td><asp:TextBox ID="price" runat="server" /></td></tr>
  </table>
  <p><asp:Button ID="modiBtn" runat="server" Text="保存" OnClick="modiBtn_Click" /> <asp:Label ID="msg" runat="server" /></p>
</form>
</body>
</html>
