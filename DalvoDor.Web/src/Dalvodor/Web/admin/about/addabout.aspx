<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addabout.aspx.cs" Inherits="DalvoDor.Web.admin.about.addabout" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>关于我们页面</title></head>
<body>
<form id="form1" runat="server">
  <h3><%= name %>页面</h3>
  <p><a href="abouts.aspx">页面列表</a></p>
  <p>类别：<asp:DropDownList ID="DBlist" runat="server" /></p>
  <p>名称：<asp:TextBox ID="title" runat="server" />
    <asp:RequiredFieldValidator ID="validatecname" runat="server" ControlToValidate="title" ErrorMessage="请输入名称" Display="Dynamic" /></p>
  <p>内容：<br /><textarea id="content" runat="server" rows="12" cols="80"></textarea></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="actionbtn" runat="server" Text="提交" OnClick="actionbtn_Click" /></p>
</form>
</body>
</html>
