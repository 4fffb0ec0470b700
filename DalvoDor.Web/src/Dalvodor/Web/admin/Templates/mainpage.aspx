<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mainpage.aspx.cs" Inherits="DalvoDor.Web.admin.Templates.mainpage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>生成网站页面</title></head>
<body>
<form id="form1" runat="server">
  <div id="loading" runat="server" style="display:none">
    <asp:Label ID="updatemsg" runat="server" Text="正在更新网站页面信息……" />
    <asp:LinkButton ID="close" runat="server" Text="返回" Visible="false" OnClick="close_Click" />
  </div>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:LinkButton ID="selectall" runat="server" Text="全选" OnClick="selectall_Click" />
    <asp:LinkButton ID="selectunsome" runat="server" Text="反选" OnClick="selectunsome_Click" /></p>
  <p>静态页面：</p>
  <asp:CheckBoxList ID="indexpagelist" runat="server" RepeatLayout="Flow" />
  <p>动态页面：</p>
  <asp:CheckBoxList ID="pagelist" runat="server" RepeatLayout="Flow" />
  <asp:CheckBoxList ID="CheckBoxLists" runat="server" RepeatLayout="Flow" />
  <p><asp:Button ID="actionbtn" runat="server" Text="生成" OnClick="actionbtn_Click" />
    <asp:Button ID="updateuserrightinfobtn" runat="server" Text="更新会员公告缓存" OnClick="updateuserrightinfobtn_Click" /></p>
</form>
</body>
</html>
