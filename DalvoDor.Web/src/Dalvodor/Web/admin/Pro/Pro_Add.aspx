<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pro_Add.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.Pro_Add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>添加商品</title>
<script type="text/javascript">function getstat(){var a=document.getElementsByTagName('input'),v='';for(var i=0;i<a.length;i++){if(a[i].type=='checkbox'&&a[i].name.indexOf('cp_')==0&&a[i].checked){v+=a[i].name.substring(3)+'|'+a[i].value+',';}}document.getElementById('hidstyoe').value=v.replace(/,$/,'');}</script>
</head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
  <table>
    <tr><th>商品分类：</th><td><asp:DropDownList ID="kind" runat="server" AutoPostBack="true" OnSelectedIndexChanged="kind_SelectedIndexChanged" /></td></tr>
    <tr><th>品牌：</th><td><asp:DropDownList ID="brandnameList" runat="server" /></td></tr>
    <tr><th>商品名称：</th><td><asp:TextBox ID="type" runat="server" MaxLength="50" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="type" ErrorMessage="请输入商品名称！" Display="Dynamic" /></td></tr>
    <tr><th>商品货号：</th><td><asp:TextBox ID="type1" runat="server" MaxLength="50" /></td></tr>
    <tr><th>会员价：</th><td><asp:TextBox ID="vipprice" runat="server" /></td></tr>
    <tr><th>售价：</th><td><asp:TextBox ID="price" runat="server" /></td></tr>
    <tr><th>数量：</th><td><asp:TextBox ID="sum" runat="server" /></td></tr>
    <tr><th>积分：</th><td><asp:TextBox ID="txtscore" runat="server" /></td></tr>
    <tr><th>库存：</th><td><asp:DropDownList ID="dbStock" runat="server"><asp:ListItem Value="1" Text="有货" /><asp:ListItem Value="0" Text="缺货" /></asp:DropDownList></td></tr>
    <tr><th>限购数量：</th><td><asp:TextBox ID="txtLiit" runat="server" /></td></tr>
    <tr><th>标记：</th><td><asp:CheckBox ID="checkhot" runat="server" Text="热卖" /> <asp:CheckBox ID="checkRecomm" runat="server" Text="推荐" /> <asp:CheckBox ID="checkstatus" runat="server" Text="上架" Checked="true" /></td></tr>
  </table>
  <div id="nav_2" runat="server" style="display:none">
    <table>
      <tr><th>商品类型：</th><td><asp:DropDownList ID="types" runat="server" /></td></tr>
      <tr><%= open %></tr>
      <%= getstandard() %>
    </table>
  </div>
  <table>
    <tr><th>商品描述：</th><td><textarea id="FCKeditor1" runat="server" rows="10" cols="80"></textarea></td></tr>
    <tr><th>商品编号：</th><td><asp:TextBox ID="txtbao" runat="server" /></td></tr>
    <tr><th>规格说明：</th><td><asp:TextBox ID="FCKeditor2" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><th>包装规格：</th><td><asp:TextBox ID="txtshou" runat="server" /></td></tr>
  </table>
  <asp:HiddenField ID="hidpic" runat="server" />
  <asp:HiddenField ID="hidsname" runat="server" />
  <asp:HiddenField ID="hidstyoe" runat="server" />
  <p><asp:Button ID="addBtn" runat="server" Text="添加商品" OnClick="addBtn_Click" /></p>
</form>
</body>
</html>
