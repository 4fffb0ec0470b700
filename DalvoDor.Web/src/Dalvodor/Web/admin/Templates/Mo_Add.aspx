<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_Add.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加模板方案</title></head>
<body>
<form id="form1" runat="server">
  <p>方案名称：<asp:TextBox ID="ProgrammeName" runat="server" /></p>
  <p>方案描述：<asp:TextBox ID="ProgrammeDes" runat="server" /></p>
  <p><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /></p>
</form>
</body>
</html>
