<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pro_Class.aspx.cs" Inherits="DalvoDor.Web.admin.Class.Pro_Class" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="Channel_Class_Add.aspx?channelID=5">添加分类</a></p>
  <%= allstr %>
</form>
<form action="../dragClassUpdate.ashx" method="get">
  <p>移动分类：分类ID <input type="text" name="Class_ID" size="6" /> 移到上级分类ID <input type="text" name="Parent_ID" size="6" value="0" />（0 为顶级；移到同级分类的最后）
    <input type="hidden" name="Channel_ID" value="5" /> <input type="submit" value="移动" /></p>
</form>
</body>
</html>
