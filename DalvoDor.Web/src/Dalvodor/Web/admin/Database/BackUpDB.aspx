<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BackUpDB.aspx.cs" Inherits="DalvoDor.Web.admin.Database.BackUpDB" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>数据库备份</title></head>
<body>
<form id="form1" runat="server">
  <p>备份文件名：<asp:TextBox ID="txtBackFileName" runat="server" />.bak
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBackFileName" ErrorMessage="请输入备份文件名！" EnableClientScript="false" />
    <asp:Button ID="Button2" runat="server" Text="创建备份" OnClick="Button2_Click" /></p>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Name" OnRowCreated="GridView1_RowCreated" OnRowDeleting="GridView1_RowDeleting">
    <Columns>
      <asp:BoundField DataField="Name" HeaderText="名称" HtmlEncode="false" />
      <asp:BoundField DataField="Size" HeaderText="大小" HtmlEncode="false" />
      <asp:BoundField DataField="LastWriteTime" HeaderText="修改时间" />
      <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
    </Columns>
  </asp:GridView>
</form>
</body>
</html>
