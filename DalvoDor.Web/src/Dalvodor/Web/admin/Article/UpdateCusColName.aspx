<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateCusColName.aspx.cs" Inherits="DalvoDor.Web.admin.Article.UpdateCusColName" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>自定义类型名称</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msgcolname" runat="server" /></p>
  <p>名称：<asp:TextBox ID="cuscol_name" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cuscol_name" ErrorMessage="请输入自定义类型名称" Display="Dynamic" /></p>
  <asp:HiddenField ID="colname" runat="server" />
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="AdAddBtn" runat="server" Text="提交" OnClick="cuscolAddBtn_Click" /></p>
</form>
</body>
</html>
