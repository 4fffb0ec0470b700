<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SProduct.aspx.cs" Inherits="DalvoDor.Web.Product.SProduct" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品图片</title></head>
<body>
<ul id="pics"><%= GetPic() %></ul>
<a href="ProInfo.aspx?id=<%= pid %>">返回商品</a>
</body>
</html>
