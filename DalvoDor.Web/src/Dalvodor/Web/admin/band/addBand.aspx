<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addBand.aspx.cs" Inherits="DalvoDor.Web.admin.band.addBand" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>品牌</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="brandList.aspx">品牌管理</a> <%= channelBar %></p>
  <table>
    <tr><th>品牌名称：</th><td><asp:TextBox ID="ID_Text" runat="server" MaxLength="50" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ID_Text" ErrorMessage="请输入品牌名称！" Display="Dynamic" /></td></tr>
    <tr><th>品牌图片：</th><td><asp:FileUpload ID="FileUpload2" runat="server" /><asp:HiddenField ID="picpath2" runat="server" /> <asp:Label ID="oldpic2" runat="server" /></td></tr>
    <tr><th>品牌介绍：</th><td><asp:TextBox ID="ClassDes_Text" runat="server" TextMode="MultiLine" /></td></tr>
  </table>
  <p><asp:Button ID="ClassAddBtn" runat="server" Text="添  加" OnClick="ClassAddBtn_Click" /></p>
</form>
</body>
</html>
