<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageCenter.aspx.cs" Inherits="DalvoDor.Web.admin.ManageCenter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>管理中心</title></head>
<body>
<form id="form1" runat="server">
<div id="loading" runat="server"></div><div id="loadsg" runat="server"></div>
<p><asp:Label ID="adminloginname" runat="server" /> <asp:LinkButton ID="adminoutbtn" runat="server" Text="退出管理" OnClick="goOutBtn_Click" /></p>
<div id="menu">
<%= channelMenu %>
<div class="menutitle">商品</div><ul class="submenu">
<li><a href="Pro/Pro_Add.aspx" target="rightframe">Pro_Add</a></li>
<li><a href="Pro/Pro_Manage.aspx" target="rightframe">Pro_Manage</a></li>
<li><a href="Pro/Pro_Manageso.aspx" target="rightframe">Pro_Manageso</a></li>
<li><a href="Pro/ProCommen.aspx" target="rightframe">ProCommen</a></li>
<li><a href="Pro/Pro_Type.aspx" target="rightframe">Pro_Type</a></li>
<li><a href="Pro/protypes.aspx" target="rightframe">protypes</a></li>
<li><a href="Pro/addspec.aspx" target="rightframe">addspec</a></li>
<li><a href="Pro/speclist.aspx" target="rightframe">speclist</a></li>
<li><a href="Pro/progral.aspx" target="rightframe">progral</a></li>
<li><a href="Pro/pro_scorelist.aspx" target="rightframe">pro_scorelist</a></li>
<li><a href="Class/Pro_Class.aspx" target="rightframe">Pro_Class</a></li>
<li><a href="band/addBand.aspx" target="rightframe">addBand</a></li>
<li><a href="band/brandList.aspx" target="rightframe">brandList</a></li>
<li><a href="Score/prokeylist.aspx" target="rightframe">prokeylist</a></li>
<li><a href="Score/prokeyseach.aspx" target="rightframe">prokeyseach</a></li>
</ul>
<div class="menutitle">信息</div><ul class="submenu">
<li><a href="InforChannel/ChannelAnd.aspx" target="rightframe">ChannelAnd</a></li>
<li><a href="InforChannel/ChannelManage.aspx" target="rightframe">ChannelManage</a></li>
<li><a href="InforChannel/CTAdd.aspx" target="rightframe">CTAdd</a></li>
<li><a href="InforChannel/ChannelTemplates.aspx?id=<%= defaultChannelID %>" target="rightframe">ChannelTemplates</a></li>
<li><a href="Article/UpdateCusColName.aspx" target="rightframe">UpdateCusColName</a></li>
<li><a href="about/aboutclass.aspx" target="rightframe">aboutclass</a></li>
<li><a href="about/aboutclasslist.aspx" target="rightframe">aboutclasslist</a></li>
<li><a href="about/addabout.aspx" target="rightframe">addabout</a></li>
<li><a href="about/abouts.aspx" target="rightframe">abouts</a></li>
<li><a href="Notice/Notice_Add.aspx" target="rightframe">Notice_Add</a></li>
<li><a href="Notice/Notice_Manage.aspx" target="rightframe">Notice_Manage</a></li>
<li><a href="FriendLink/Link_Add.aspx" target="rightframe">Link_Add</a></li>
<li><a href="FriendLink/Link.aspx" target="rightframe">Link</a></li>
<li><a href="Ad/Ad_Add.aspx" target="rightframe">Ad_Add</a></li>
<li><a href="Ad/ad_Manage.aspx" target="rightframe">ad_Manage</a></li>
<li><a href="Ad/addads_scroll.aspx" target="rightframe">addads_scroll</a></li>
<li><a href="Ad/ads_scroll.aspx" target="rightframe">ads_scroll</a></li>
<li><a href="Msg/Msg_Manage.aspx?type=0" target="rightframe">Msg_Manage</a></li>
</ul>
<div class="menutitle">订单与配送</div><ul class="submenu">
<li><a href="Order/Order_Manage.aspx" target="rightframe">Order_Manage</a></li>
<li><a href="Order/buysales.aspx" target="rightframe">buysales</a></li>
<li><a href="Order/ordercart.aspx" target="rightframe">ordercart</a></li>
<li><a href="PayType/Delivery.aspx" target="rightframe">Delivery</a></li>
<li><a href="PayType/Delivery_Manage.aspx" target="rightframe">Delivery_Manage</a></li>
<li><a href="PayType/PayType_Manage.aspx" target="rightframe">PayType_Manage</a></li>
<li><a href="PayType/paydes.aspx" target="rightframe">paydes</a></li>
<li><a href="Phybution/phyadd.aspx" target="rightframe">phyadd</a></li>
<li><a href="Phybution/phylist.aspx" target="rightframe">phylist</a></li>
<li><a href="ecsarea/addsarea.aspx" target="rightframe">addsarea</a></li>
</ul>
<div class="menutitle">会员与管理员</div><ul class="submenu">
<li><a href="User/User_RegRead.aspx" target="rightframe">User_RegRead</a></li>
<li><a href="User/User_Manage.aspx" target="rightframe">User_Manage</a></li>
<li><a href="User/userlever.aspx" target="rightframe">userlever</a></li>
<li><a href="User/Userleverlist.aspx" target="rightframe">Userleverlist</a></li>
<li><a href="User/userlever_modi.aspx" target="rightframe">userlever_modi</a></li>
<li><a href="AdminUser/Admin_Add.aspx" target="rightframe">Admin_Add</a></li>
<li><a href="AdminUser/webconfiglist.aspx" target="rightframe">webconfiglist</a></li>
<li><a href="AdminUser/admingroup.aspx" target="rightframe">admingroup</a></li>
<li><a href="AdminUser/UpdatePwd.aspx" target="rightframe">UpdatePwd</a></li>
<li><a href="Loginlog/loginLog.aspx" target="rightframe">loginLog</a></li>
</ul>
<div class="menutitle">统计</div><ul class="submenu">
<li><a href="Counter/Counters.aspx" target="rightframe">Counters</a></li>
<li><a href="Counter/Counterspro.aspx" target="rightframe">Counterspro</a></li>
<li><a href="Counter/CouterIPOrTimes.aspx" target="rightframe">CouterIPOrTimes</a></li>
<li><a href="Counter/statiall.aspx" target="rightframe">statiall</a></li>
<li><a href="Counter/statipro.aspx" target="rightframe">statipro</a></li>
<li><a href="Counter/statiproclass.aspx" target="rightframe">statiproclass</a></li>
<li><a href="Counter/statiUserorder.aspx" target="rightframe">statiUserorder</a></li>
</ul>
<div class="menutitle">模板</div><ul class="submenu">
<li><a href="Templates/mainpage.aspx" target="rightframe">mainpage</a></li>
<li><a href="Templates/Mo_Add.aspx" target="rightframe">Mo_Add</a></li>
<li><a href="Templates/Mo_Manage.aspx" target="rightframe">Mo_Manage</a></li>
<li><a href="Templates/Mo_ModiNameDes.aspx" target="rightframe">Mo_ModiNameDes</a></li>
<li><a href="Templates/Mo_TemplateContent_Add.aspx" target="rightframe">Mo_TemplateContent_Add</a></li>
<li><a href="Templates/Mo_TemplateContent_Manage.aspx?TP_ID=<%= defaultTemplateID %>" target="rightframe">Mo_TemplateContent_Manage</a></li>
<li><a href="Templates/Mo_Style_Add.aspx" target="rightframe">Mo_Style_Add</a></li>
<li><a href="Templates/Mo_Style_Manage.aspx" target="rightframe">Mo_Style_Manage</a></li>
<li><a href="Templates/Mo_CustomLabel_Add.aspx" target="rightframe">Mo_CustomLabel_Add</a></li>
<li><a href="Templates/Mo_CusLabelManage.aspx" target="rightframe">Mo_CusLabelManage</a></li>
<li><a href="Templates/Mo_Dynamic.aspx" target="rightframe">Mo_Dynamic</a></li>
<li><a href="Templates/Mo_Dynamic_Manage.aspx" target="rightframe">Mo_Dynamic_Manage</a></li>
<li><a href="Templates/usualLabel.aspx" target="rightframe">usualLabel</a></li>
</ul>
<div class="menutitle">系统</div><ul class="submenu">
<li><a href="Config/Config.aspx" target="rightframe">Config</a></li>
<li><a href="Config/condfiglist.aspx" target="rightframe">condfiglist</a></li>
<li><a href="CacheAction/CacheAction.aspx" target="rightframe">CacheAction</a></li>
<li><a href="Database/BackUpDB.aspx" target="rightframe">BackUpDB</a></li>
</ul>
</div>
<iframe name="rightframe" src="welcome.aspx" width="100%" height="600"></iframe>
</form>
</body>
</html>
