<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="paynotify.aspx.cs" Inherits="DalvoDor.Web.tenpay.paynotify" %>
<form id="Form1" runat="server"></form>
