<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="userhead.ascx.cs" Inherits="DalvoDor.Web.User.userhead" %>
<div id="userhead">
  <a href="/"><%= webcon %></a> <a href="/User/Index.aspx">会员中心</a>
  <asp:LinkButton ID="LinkButton1" runat="server" OnClick="linkbin_Click" CausesValidation="false">退出</asp:LinkButton>
</div>
