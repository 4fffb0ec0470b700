<%@ WebHandler Language="C#" CodeBehind="SlideAd.ashx.cs" Class="DalvoDor.Web.Ad.SlideAd" %>
