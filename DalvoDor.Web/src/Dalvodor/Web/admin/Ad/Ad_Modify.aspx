<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ad_Modify.aspx.cs" Inherits="DalvoDor.Web.admin.Ad.Ad_Modify" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改广告</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="ad_Manage.aspx">广告管理</a></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>广告名称：<asp:TextBox ID="ad_name" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ad_name" ErrorMessage="请输入广告名称" Display="Dynamic" /></p>
  <p>广告文字：<asp:TextBox ID="ad_content" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ad_content" ErrorMessage="请输入广告文字" Display="Dynamic" /></p>
  <p><asp:CheckBox ID="isPic" runat="server" Text="包含图片" />　图片路径：<asp:TextBox ID="picPath" runat="server" /> 或上传：<asp:FileUpload ID="FileUpload1" runat="server" /></p>
  <p>宽：<asp:TextBox ID="ad_width" runat="server" /> 高：<asp:TextBox ID="ad_height" runat="server" /></p>
  <p>链接：<asp:TextBox ID="ad_url" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ad_url" ErrorMessage="请输入链接地址" Display="Dynamic" /></p>
  <p>说明：<br /><asp:TextBox ID="ad_des" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></p>
  <p><asp:CheckBox ID="ad_isuse" runat="server" Text="启用" /></p>
  <p><asp:Button ID="AdModiBtn" runat="server" Text="修改" OnClick="AdModiBtn_Click" /></p>
</form>
</body>
</html>
