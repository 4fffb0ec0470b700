<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="allBottom.ascx.cs" Inherits="DalvoDor.Web.controls.allBottom" %>
<div id="allbottom"><asp:Label ID="bottomStr" runat="server" /></div>
