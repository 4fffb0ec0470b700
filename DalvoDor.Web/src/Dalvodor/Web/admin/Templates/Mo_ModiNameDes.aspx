<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_ModiNameDes.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_ModiNameDes" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改模板方案</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>方案名称：<asp:TextBox ID="ProgrammeName" runat="server" /></p>
  <p>方案描述：<asp:TextBox ID="ProgrammeDes" runat="server" /></p>
  <p><asp:Button ID="ModiBtn" runat="server" Text="修改" OnClick="ModiBtn_Click" /></p>
</form>
</body>
</html>
