<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="payshow.aspx.cs" Inherits="DalvoDor.Web.tenpay.payshow" %>
<form id="Form1" runat="server"></form>
