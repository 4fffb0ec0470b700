<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Article_Pic.aspx.cs" Inherits="DalvoDor.Web.admin.Article.Article_Pic" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>缩略图管理</title></head>
<body>
<form id="form1" runat="server">
  <%= showContent %>
  <p><%= showPageText %></p>
</form>
</body>
</html>
