<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Notice_Modi.aspx.cs" Inherits="DalvoDor.Web.admin.Notice.Notice_Modi" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>修改公告</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Notice_Manage.aspx">公告管理</a></p>
  <p>标题：<asp:TextBox ID="title" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="title" ErrorMessage="请输入公告标题" Display="Dynamic" /></p>
  <p>内容：<br /><textarea id="FCKeditor1" runat="server" rows="12" cols="80"></textarea></p>
  <p><asp:Button ID="addBtn" runat="server" Text="修改" OnClick="addBtn_Click" /></p>
</form>
</body>
</html>
