<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="aboutclass.aspx.cs" Inherits="DalvoDor.Web.admin.about.aboutclass" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>关于我们类别</title></head>
<body>
<form id="form1" runat="server">
  <h3><%= channelBar %></h3>
  <p><a href="aboutclasslist.aspx?channelID=6">类别列表</a></p>
  <p>所属频道：<asp:TextBox ID="ChannelID_Text" runat="server" Text="关于我们" ReadOnly="true" /></p>
  <p>类别：<asp:DropDownList ID="ParentID_List" runat="server" /></p>
  <p>类别名称：<asp:TextBox ID="ClassName_Text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName_Text" ErrorMessage="请输入类别名称" Display="Dynamic" /></p>
  <p>类别描述：<br /><asp:TextBox ID="ClassDes_Text" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
  <p><asp:Button ID="ClassAddBtn" runat="server" Text="提交" OnClick="ClassAddBtn_Click" /></p>
</form>
</body>
</html>
