<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userlever_modi.aspx.cs" Inherits="DalvoDor.Web.admin.User.userlever_modi" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>修改会员等级</title></head>
<body>
<form id="form1" runat="server">
  <p>等级名称：<asp:TextBox ID="ad_name" runat="server" MaxLength="50" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ad_name" ErrorMessage="请填写等级名称！" /></p>
  <p>折扣（折）：<asp:TextBox ID="ad_content" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ad_content" ErrorMessage="请填写折扣！" /></p>
  <p>所需积分：<asp:TextBox ID="ad_url" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ad_url" ErrorMessage="请填写所需积分！" /></p>
  <p>默认等级：<asp:RadioButton ID="ad_isuse" runat="server" GroupName="isdefault" Text="是" />
    <asp:RadioButton ID="isuse_no" runat="server" GroupName="isdefault" Text="否" /></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="AdAddBtn" runat="server" Text="修改" OnClick="updateBtn_Click" /> <a href="Userleverlist.aspx">会员等级列表</a></p>
</form>
</body>
</html>
