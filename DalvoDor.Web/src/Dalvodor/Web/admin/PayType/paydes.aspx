<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="paydes.aspx.cs" Inherits="DalvoDor.Web.admin.PayType.paydes" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>支付说明</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <textarea id="FCKeditor1" runat="server" rows="10" cols="80"></textarea>
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
