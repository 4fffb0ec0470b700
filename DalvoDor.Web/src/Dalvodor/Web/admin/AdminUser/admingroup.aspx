<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="admingroup.aspx.cs" Inherits="DalvoDor.Web.admin.AdminUser.admingroup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>管理权限</title></head>
<body>
<form id="form1" runat="server">
  <asp:Panel ID="P2" runat="server">
    <p>管理员：<asp:Label ID="msg" runat="server" /></p>
    <asp:Label ID="grouprolelist" runat="server" />
    <p style="clear:both"><asp:Button ID="addbtn" runat="server" OnClick="addbtn_Click" /></p>
    <p><asp:Label ID="errroleconfigmsg" runat="server" /></p>
  </asp:Panel>
</form>
</body>
</html>
