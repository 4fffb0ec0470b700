<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_Class_Add.aspx.cs" Inherits="DalvoDor.Web.admin.Class.Channel_Class_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加类别</title></head>
<body>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <h3>添加<%= classname %>类别</h3>
  <p>所属频道：<asp:TextBox ID="ChannelID_Text" runat="server" ReadOnly="true" /></p>
  <p>所属类别：<asp:DropDownList ID="ParentID_List" runat="server" /></p>
  <p>类别名称：<asp:TextBox ID="ClassName_Text" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName_Text" ErrorMessage="请输入类别名称" Display="Dynamic" /></p>
  <p>类别描述：<br /><asp:TextBox ID="ClassDes_Text" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
  <p><asp:Button ID="ClassAddBtn" runat="server" Text="添加" OnClick="ClassAddBtn_Click" /></p>
</form>
</body>
</html>
