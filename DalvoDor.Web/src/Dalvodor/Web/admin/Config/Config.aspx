<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Config.aspx.cs" Inherits="DalvoDor.Web.admin.Config.Config" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>网站配置</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="notice" runat="server" Visible="false" /></p>
  <table>
    <tr><td>网站名称</td><td><asp:TextBox ID="webName" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="webName" ErrorMessage="请输入网站名称！" EnableClientScript="false" /></td></tr>
    <tr><td>网站网址</td><td><asp:TextBox ID="webUrl" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="webUrl" ErrorMessage="请输入网站网址！" EnableClientScript="false" /></td></tr>
    <tr><td>网站标志</td><td><asp:HiddenField ID="picflie" runat="server" /><asp:Label ID="lbldir" runat="server" /> <asp:FileUpload ID="fliedir" runat="server" /></td></tr>
    <tr><td>管理员</td><td><asp:TextBox ID="webAdminName" runat="server" /></td></tr>
    <tr><td>管理员邮箱</td><td><asp:TextBox ID="webAdminEmail" runat="server" /></td></tr>
    <tr><td>SMTP 服务器</td><td><asp:TextBox ID="emailsmtp" runat="server" /></td></tr>
    <tr><td>邮箱密码</td><td><asp:TextBox ID="emailpwd" runat="server" /></td></tr>
    <tr><td>邮编</td><td><asp:TextBox ID="companyPost" runat="server" /></td></tr>
    <tr><td>开户银行</td><td><asp:TextBox ID="companyBankName" runat="server" /></td></tr>
    <tr><td>银行账号</td><td><asp:TextBox ID="companyBankNo" runat="server" /></td></tr>
    <tr><td>公司名称</td><td><asp:TextBox ID="companyName" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="companyName" ErrorMessage="请输入公司名称！" EnableClientScript="false" /></td></tr>
    <tr><td>电话</td><td><asp:TextBox ID="companyTel" runat="server" /></td></tr>
    <tr><td>传真</td><td><asp:TextBox ID="companyFax" runat="server" /></td></tr>
    <tr><td>QQ</td><td><asp:TextBox ID="QQ" runat="server" /></td></tr>
    <tr><td>地址</td><td><asp:TextBox ID="companyAddr" runat="server" /></td></tr>
    <tr><td>版权信息</td><td><asp:TextBox ID="webCopyRight" runat="server" TextMode="MultiLine" /></td></tr>
  </table>
  <asp:Button ID="saveBtn" runat="server" Text="保存" OnClick="saveBtn_Click" />
</form>
</body>
</html>
