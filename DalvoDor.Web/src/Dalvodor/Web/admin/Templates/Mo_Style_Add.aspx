<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../../../RalreVan/Web/admin/Templates/Mo_Style_Add.aspx.cs" Inherits="RalreVan.Web.admin.Templates.Mo_Style_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加CSS样式</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>样式名称：<asp:TextBox ID="cssName" runat="server" /></p>
  <p>文件名称：<asp:TextBox ID="cssFileName" runat="server" />.css</p>
  <p>模板方案：<asp:DropDownList ID="TP_List" runat="server" /><asp:Label ID="msgkind" runat="server" /></p>
  <p>样式内容：<asp:TextBox ID="cssContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
  <p><asp:Button ID="addBtn" runat="server" Text="添加" OnClick="addBtn_Click" /><asp:Label ID="msgbtn" runat="server" /></p>
</form>
</body>
</html>
