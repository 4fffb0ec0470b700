<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_Dynamic_Modi.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_Dynamic_Modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改动态页面</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>页面名称：<asp:TextBox ID="DynamicPageName" runat="server" /></p>
  <p>页面标题：<asp:TextBox ID="txtDyname" runat="server" /></p>
  <p>关键字：<asp:TextBox ID="txtkey" runat="server" /></p>
  <p>所属分类：<asp:DropDownList ID="kindid" runat="server" /></p>
  <p>页面说明：<asp:TextBox ID="DynamicPageText" runat="server" /></p>
  <p>模板内容：<asp:TextBox ID="TemplateContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
  <p><asp:Button ID="addBtn" runat="server" Text="修改" OnClick="ModiBtn_Click" /></p>
</form>
</body>
</html>
