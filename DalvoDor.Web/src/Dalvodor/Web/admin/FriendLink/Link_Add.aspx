<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Link_Add.aspx.cs" Inherits="DalvoDor.Web.admin.FriendLink.Link_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加友情链接</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Link.aspx">友情链接管理</a></p>
  <p>网站名称：<asp:TextBox ID="webname_text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="webname_text" ErrorMessage="请输入网站名称" Display="Dynamic" /></p>
  <p>网址：<asp:TextBox ID="url_text" runat="server" Text="http://" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="url_text" ErrorMessage="请输入网址" Display="Dynamic" /></p>
  <p><input type="checkbox" id="linktype_cb" runat="server" /> 图片链接　标志图片：<asp:TextBox ID="logo_text" runat="server" /></p>
  <p>排序：<asp:TextBox ID="order_text" runat="server" Text="0" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="order_text" ErrorMessage="请输入排序" Display="Dynamic" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="order_text" ValidationExpression="\d+" ErrorMessage="排序只能是数字" Display="Dynamic" /></p>
  <p><asp:Button ID="add_btn" runat="server" Text="添加" OnClick="add_btn_Click" /></p>
</form>
</body>
</html>
