<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addads_scroll.aspx.cs" Inherits="DalvoDor.Web.admin.Ad.addads_scroll" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>滚动广告</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="ads_scroll.aspx">滚动广告列表</a></p>
  <p>名称：<asp:TextBox ID="scrollname" runat="server" />
    <asp:RequiredFieldValidator ID="validatecname" runat="server" ControlToValidate="scrollname" ErrorMessage="请输入名称" Display="Dynamic" /></p>
  <p>序号：<asp:DropDownList ID="orderno" runat="server">
    <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem>
    <asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem>
  </asp:DropDownList></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="actionbtn" runat="server" Text="添  加" OnClick="actionbtn_Click" /></p>
</form>
</body>
</html>
