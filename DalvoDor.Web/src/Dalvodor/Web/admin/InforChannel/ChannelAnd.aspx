<%@ Page Language="C#" MasterPageFile="~/admin/images/Admin.master" AutoEventWireup="true" CodeBehind="ChannelAnd.aspx.cs" Inherits="DalvoDor.Web.admin.InforChannel.ChannelAnd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p><a href="ChannelManage.aspx">频道管理</a></p>
  <p>频道名称：<asp:TextBox ID="txtName" runat="server" /></p>
  <p>目录名称：<asp:TextBox ID="txtFolder" runat="server" />（Channel/ 下的文件夹，添加后不能修改）</p>
  <p>信息称呼：<asp:TextBox ID="bz" runat="server" />（如“新闻”，空为“信息”）</p>
  <p>频道类型：<asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="0" Selected="True">列表频道</asp:ListItem>
    <asp:ListItem Value="1">单页频道</asp:ListItem>
  </asp:RadioButtonList></p>
  <p><asp:Button ID="submit" runat="server" Text="提交" OnClick="submit_Click" /></p>
</asp:Content>
