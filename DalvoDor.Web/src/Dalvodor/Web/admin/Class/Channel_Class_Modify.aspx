<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_Class_Modify.aspx.cs" Inherits="DalvoDor.Web.admin.Class.Channel_Class_Modify" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改类别</title></head>
<body>
<form id="form1" runat="server">
  <p><%= channelBar %></p>
  <h3>修改<%= classname %>类别 <a href="Channel_Class_Change.aspx?Class_ID=<%= ClassID %>&amp;channelID=<%= channelID %>">转换类别</a></h3>
  <p>所属频道：<asp:TextBox ID="Class_Channel" runat="server" ReadOnly="true" /></p>
  <p>上级类别：<asp:TextBox ID="Class_Kind" runat="server" ReadOnly="true" /> <asp:TextBox ID="Parent_ID" runat="server" ReadOnly="true" /></p>
  <p>类别ID：<asp:TextBox ID="Class_Id" runat="server" ReadOnly="true" /> <asp:Label ID="Class_Depth" runat="server" /></p>
  <p>类别名称：<asp:TextBox ID="Class_Name" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Class_Name" ErrorMessage="请输入类别名称" Display="Dynamic" /></p>
  <p>类别描述：<br /><asp:TextBox ID="Class_Des" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="修改" OnClick="modiBtn_Click" /></p>
</form>
</body>
</html>
