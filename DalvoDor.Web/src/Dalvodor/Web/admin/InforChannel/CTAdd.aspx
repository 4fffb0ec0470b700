<%@ Page Language="C#" MasterPageFile="~/admin/images/Admin.master" AutoEventWireup="true" CodeBehind="CTAdd.aspx.cs" Inherits="DalvoDor.Web.admin.InforChannel.CTAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p>所属频道：<asp:DropDownList ID="ddlChannelName" runat="server" /></p>
  <p>模板类型：<asp:DropDownList ID="ddlType" runat="server">
    <asp:ListItem Value="0">首页模板</asp:ListItem>
    <asp:ListItem Value="1">列表页模板</asp:ListItem>
    <asp:ListItem Value="2">内容页模板</asp:ListItem>
    <asp:ListItem Value="3">单页模板</asp:ListItem>
  </asp:DropDownList></p>
  <p>模板内容：<br /><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
  <p><asp:Button ID="submit" runat="server" Text="提交" OnClick="submit_Click" /></p>
</asp:Content>
