<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Notify.aspx.cs" Inherits="DalvoDor.Web.Alipays.Alipay_Notify" %>
