<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="usualLabel.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.usualLabel" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>常用标签</title></head>
<body>
<form id="form1" runat="server">
  <p>自定义标签写作 {@MT_标签名称}，生成页面时换成标签的内容（内容中的标签也一并换掉）。</p>
  <p><a href="Mo_CusLabelManage.aspx">自定义标签管理</a> <a href="Mo_CustomLabel_Add.aspx">添加自定义标签</a></p>
</form>
</body>
</html>
