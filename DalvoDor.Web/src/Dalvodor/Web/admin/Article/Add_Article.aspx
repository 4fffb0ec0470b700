<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add_Article.aspx.cs" Inherits="DalvoDor.Web.admin.Article.Add_Article" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>添加信息</title>
</head>
<body>
<script type="text/javascript">
function checkVal(){if(document.getElementById('title_text').value==''){alert('请输入标题！');return false;}if(document.getElementById('artDes_text').value==''||document.getElementById('FCKeditor1').value==''){alert('请输入简介和内容！');return false;}return true;}
function load(v){location.href='Add_Article.aspx?channelID='+v;}
function isNumber(v){if(isNaN(v)){alert('请输入数字！');}}
function checkDateTime(o){if(o.value!=''&&isNaN(Date.parse(o.value.replace(/-/g,'/')))){alert('日期格式不正确！');}}
</script>
<form id="form1" runat="server">
  <h3>添加<%= caseName %> <%= classname %></h3>
  <p>所属频道：<asp:DropDownList ID="channelId_droplist" runat="server" />
    类别：<asp:DropDownList ID="classId_droplist" runat="server" /><input type="hidden" id="classId_droplistVal" runat="server" /></p>
  <p>标题：<asp:TextBox ID="title_text" runat="server" /> 副标题：<asp:TextBox ID="subtitle_text" runat="server" /></p>
  <p>作者：<asp:TextBox ID="author_text" runat="server" /> 发布人：<asp:TextBox ID="inputerl_text" runat="server" /></p>
  <p>来源：<asp:TextBox ID="artFrom_text" runat="server" /> 链接：<asp:TextBox ID="artUrl_text" runat="server" /></p>
  <p>关键字：<asp:TextBox ID="artKeyword_text" runat="server" /> 点击量：<asp:TextBox ID="hits_text" runat="server" /></p>
  <p>发布日期：<asp:TextBox ID="createDate_text" runat="server" /> 更新日期：<asp:TextBox ID="modiDate_text" runat="server" /></p>
  <p><asp:CheckBox ID="isTop_cbox" runat="server" Text="置顶" /> <asp:CheckBox ID="isTj_cbox" runat="server" Text="推荐" /> <asp:CheckBox ID="stateNow_lable" runat="server" Text="显示（已审核）" /></p>
  <p>简介：<br /><asp:TextBox ID="artDes_text" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></p>
  <p>内容：<br /><textarea id="FCKeditor1" runat="server" rows="12" cols="80"></textarea></p>
  <p><asp:Label ID="cus1msg" runat="server" />：<asp:TextBox ID="cus1" runat="server" />
    <asp:Label ID="cus2msg" runat="server" />：<asp:TextBox ID="cus2" runat="server" />
    <asp:Label ID="cus3msg" runat="server" />：<asp:TextBox ID="cus3" runat="server" /></p>
  <p><asp:Label ID="msg" runat="server" /></p>
  <p><asp:Button ID="addArtBtn" runat="server" Text="添加" OnClick="addArtBtn_Click" /></p>
</form>
</body>
</html>
