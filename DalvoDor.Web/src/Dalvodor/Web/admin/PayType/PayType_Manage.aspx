<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PayType_Manage.aspx.cs" Inherits="DalvoDor.Web.admin.PayType.PayType_Manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>在线支付管理</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="PayType_Modi.aspx">添加支付方式</a></p>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="pay_ID">
    <Columns>
      <asp:BoundField DataField="pay_Name" HeaderText="支付方式" />
      <asp:BoundField DataField="pay_JieKou" HeaderText="接口" />
      <asp:BoundField DataField="pay_ZhangHao" HeaderText="账号" />
      <asp:BoundField DataField="pay_PrentID" HeaderText="合作者身份" />
      <asp:BoundField DataField="pay_Email" HeaderText="邮箱" />
      <asp:BoundField DataField="pay_ZhiChiHB" HeaderText="支持货币" />
      <asp:TemplateField HeaderText="状态">
        <ItemTemplate><%# Eval("pay_IsOpen").ToString() == "1" ? "启用 <a href='PayType_Manage.aspx?payid=" + Eval("pay_ID") + "&actionFlag=0'>停用</a>" : "停用 <a href='PayType_Manage.aspx?payid=" + Eval("pay_ID") + "&actionFlag=1'>启用</a>" %></ItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField>
        <ItemTemplate><a href="PayType_Modi.aspx?pay_ID=<%# Eval("pay_ID") %>&type=Edit">修改</a> <a href="PayType_Modi.aspx?pay_ID=<%# Eval("pay_ID") %>&type=Del">删除</a></ItemTemplate>
      </asp:TemplateField>
    </Columns>
  </asp:GridView>
</form>
</body>
</html>
