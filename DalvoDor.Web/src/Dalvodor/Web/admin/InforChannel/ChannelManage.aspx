<%@ Page Language="C#" MasterPageFile="~/admin/images/Admin.master" AutoEventWireup="true" CodeBehind="ChannelManage.aspx.cs" Inherits="DalvoDor.Web.admin.InforChannel.ChannelManage" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <script type="text/javascript">function pick(){var v='';var a=document.getElementsByName('ids');for(var i=0;i<a.length;i++){if(a[i].checked){v+=a[i].value+',';}}document.getElementById('<%= valuelist.ClientID %>').value=v;}</script>
  <table>
    <tr><th></th><th>ID</th><th>频道名称</th><th>目录</th><th>信息称呼</th><th>状态</th><th>操作</th></tr>
    <asp:Repeater ID="rptChannel" runat="server">
      <ItemTemplate>
        <tr><td><input type="checkbox" name="ids" value="<%# Eval("MT_ID") %>" /></td>
          <td><%# Eval("MT_ID") %></td><td><%# Eval("MT_Name") %></td><td><%# Eval("MT_DirName") %></td><td><%# Eval("bz") %></td>
          <td><%# Convert.ToString(Eval("IsUse")) == "1" ? "启用" : "禁用" %></td>
          <td><a href="ChannelAnd.aspx?id=<%# Eval("MT_ID") %>">修改</a>
            <a href="CTAdd.aspx?channelID=<%# Eval("MT_ID") %>">添加模板</a>
            <a href="../Article/UpdateCusColName.aspx?channelID=<%# Eval("MT_ID") %>&amp;colname=CusCol1">自定义列</a>
            <asp:LinkButton ID="useBtn" runat="server" CommandName="Use" CommandArgument='<%# Eval("MT_ID") %>' OnClick="Operate_OnClick" Text="启用/禁用" />
            <asp:LinkButton ID="delBtn" runat="server" CommandName="Del" CommandArgument='<%# Eval("MT_ID") + "," + Eval("MT_DirName") %>' OnClick="Operate_OnClick" Text="删除" OnClientClick="return confirm('删除频道将删除它的类别、信息和目录，确定吗？');" /></td></tr>
      </ItemTemplate>
    </asp:Repeater>
  </table>
  <asp:HiddenField ID="valuelist" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="删除所选" CommandName="DelAll" OnClientClick="pick();" OnClick="BatchOperation_OnClick" />
  <asp:Button ID="Button2" runat="server" Text="启用所选" CommandName="UseAll" OnClientClick="pick();" OnClick="BatchOperation_OnClick" />
  <asp:Button ID="Button3" runat="server" Text="禁用所选" CommandName="UnUseAll" OnClientClick="pick();" OnClick="BatchOperation_OnClick" />
</asp:Content>
