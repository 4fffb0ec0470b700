<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Proaddpic.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.Proaddpic" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>商品图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p>商品：<%= Server.HtmlEncode(GetEditProFastLink(Request["proid"])) %></p>
  <asp:Panel ID="addpicpanel" runat="server">
    <p>图片：<asp:FileUpload ID="slupfile" runat="server" /> <asp:Button ID="slupbtn" runat="server" Text="上传" OnClick="slupbtn_Click" />
      <asp:HiddenField ID="slpicpath" runat="server" /> <asp:Label ID="slpic" runat="server" ForeColor="Red" /></p>
  </asp:Panel>
  <%= GetPicByColor(DalvoDor.TemplateAction.Util.GetStringToInt32(Request["proid"])) %>
  <asp:Label ID="morepicmsg" runat="server" />
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="btnnext" runat="server" Text="完成" OnClick="btnnext_Click" /></p>
</form>
</body>
</html>
