<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="buysales.aspx.cs" Inherits="DalvoDor.Web.admin.Order.buysales" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>售后服务</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <textarea id="FCKeditor1" runat="server" rows="10" cols="80"></textarea>
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
