<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addsarea.aspx.cs" Inherits="DalvoDor.Web.admin.ecsarea.addsarea" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>配送地区</title></head>
<body>
<form id="form1" runat="server">
  <p>省份：<asp:DropDownList ID="DBconfig" runat="server" /></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="adminAdd" runat="server" Text="添加" OnClick="adminAdd_Click" /></p>
</form>
</body>
</html>
