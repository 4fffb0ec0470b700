<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mo_CustomLabel_Add.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.Mo_CustomLabel_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加自定义标签</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>标签名称：{@MT_<asp:TextBox ID="CusLabelName" runat="server" />}</p>
  <p>标签分类：<asp:DropDownList ID="CusLabelKind" runat="server" /></p>
  <p>标签描述：<asp:TextBox ID="CusLabelDes" runat="server" /></p>
  <p>标签内容：<asp:TextBox ID="CusLabelContent" runat="server" TextMode="MultiLine" Rows="10" Columns="80" /></p>
  <p><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /></p>
</form>
</body>
</html>
