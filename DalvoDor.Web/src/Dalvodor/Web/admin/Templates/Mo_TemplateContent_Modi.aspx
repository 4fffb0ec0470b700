<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../../../RalreVan/Web/admin/Templates/Mo_TemplateContent_Modi.aspx.cs" Inherits="RalreVan.Web.admin.Templates.Mo_TemplateContent_Modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改模板</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>模板名称：<asp:TextBox ID="MO_Name" runat="server" /></p>
  <p>模板方案：<asp:DropDownList ID="TP_List" runat="server" /><asp:Label ID="msgkind" runat="server" /></p>
  <p>频道编号：<input type="hidden" id="channelBak" runat="server" /><input type="text" name="channel" value="<%= channelBak.Value %>" /></p>
  <p>模板类型（文件名）：<asp:TextBox ID="type" runat="server" /></p>
  <p>模板内容：<asp:TextBox ID="templateContent" runat="server" TextMode="MultiLine" Rows="20" Columns="80" /></p>
  <p><asp:CheckBox ID="isDefault" runat="server" Text="默认模板" /></p>
  <p><asp:Button ID="ModiBtn" runat="server" Text="修改" OnClick="ModiBtn_Click" />
    <asp:Button ID="viewBtn" runat="server" Text="预览" OnClick="viewBtn_Click" /><asp:Label ID="msgbtn" runat="server" /></p>
</form>
</body>
</html>
