<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addMsg.aspx.cs" Inherits="DalvoDor.Web.User.Msg.addMsg" %>
<%@ Register Src="~/User/userhead.ascx" TagName="userhead" TagPrefix="uc" %>
<%@ Register Src="~/User/userLift.ascx" TagName="userLift" TagPrefix="uc" %>
<%@ Register Src="~/controls/allBottom.ascx" TagName="allBottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言</title></head>
<body>
<form id="Form1" runat="server">
  <uc:userhead ID="head" runat="server" />
  <uc:userLift ID="lefts" runat="server" />
  <h3>发表<%= typename %><%= types %>（<%= username %>）</h3>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p>标题：<asp:TextBox ID="oldpwd" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="oldpwd" ErrorMessage="请填写标题" Display="Dynamic" /></p>
  <p>内容：<asp:TextBox ID="newpwd" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="newpwd" ErrorMessage="请填写内容" Display="Dynamic" /></p>
  <p><asp:Button ID="modiBtn" runat="server" Text="提交" OnClick="modiBtn_Click" /></p>
  <uc:allBottom ID="allBottom1" runat="server" />
</form>
</body>
</html>
