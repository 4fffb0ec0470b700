<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_Class_Change.aspx.cs" Inherits="DalvoDor.Web.admin.Class.Channel_Class_Change" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>转换类别</title></head>
<body>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <p>转换到：<br /><asp:ListBox ID="ClassList" runat="server" Rows="12" /></p>
  <p><asp:Button ID="changeBtn" runat="server" Text="转换" OnClick="changeBtn_Click" />
    <asp:Button ID="changeResetBtn" runat="server" Text="返回" OnClick="changeResetBtn_Click" /></p>
</form>
</body>
</html>
