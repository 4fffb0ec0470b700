<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CouterIPOrTimes.aspx.cs" Inherits="DalvoDor.Web.admin.Counter.CouterIPOrTimes" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>访问统计</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="ipsum" runat="server" /></p>
  <p><asp:Label ID="visitedsum" runat="server" /></p>
</form>
</body>
</html>
