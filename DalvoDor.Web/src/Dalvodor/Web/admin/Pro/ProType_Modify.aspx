<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProType_Modify.aspx.cs" Inherits="DalvoDor.Web.admin.Pro.ProType_Modify" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>修改商品类型</title>
<script type="text/javascript">
function showMsg(m){return confirm(m);}
function getParen(i,id){var d=document.getElementById('tables_'+i);d.parentNode.removeChild(d);document.getElementById('hiddeles').value+=id+',';}
function addbutes(){var d=document.createElement('div');for(var k=0;k<2;k++){var i=document.createElement('input');i.type='text';i.name=k?'txtbutesdes':'ckx_id';d.appendChild(i);}document.getElementById('newbutes').appendChild(d);}
function collect(){var c=document.getElementsByName('spc'),v='',ids='',des='';for(var i=0;i<c.length;i++){if(c[i].checked){v+=c[i].value+',';}}document.getElementById('valuelist').value=v;
var n=document.getElementsByName('ckx_id'),d=document.getElementsByName('txtbutesdes');for(var j=0;j<n.length;j++){if(n[j].value==''){n[j].disabled=true;d[j].disabled=true;continue;}
var p=n[j];while(p&&!(p.id&&p.id.indexOf('tables_')==0)){p=p.parentNode;}var m=p?/getParen\(\d+,(\d+)\)/.exec(p.innerHTML):null;ids+=(m?m[1]:'0')+',';des+=d[j].value+'|';}
document.getElementById('valuscobx').value=ids;document.getElementById('hiddes').value=des;}
</script>
</head>
<body>
<form id="form1" runat="server">
  <table>
    <tr><th>类型名称：</th><td><input type="text" id="required" runat="server" maxlength="50" /></td></tr>
    <tr><th>类型说明：</th><td><input type="text" id="requireds" runat="server" maxlength="50" /></td></tr>
    <tr><th>规格：</th><td>
      <asp:Repeater ID="respace" runat="server">
        <ItemTemplate><input type="checkbox" name="spc" value="<%# Eval("id") %>" <%# getcbox(Eval("id").ToString()) %> /><%# CutString(Eval("standardname").ToString(), Eval("id").ToString(), Eval("standardtyoe").ToString()) %><br /></ItemTemplate>
      </asp:Repeater></td></tr>
    <tr><th>属性：</th><td><%= getbutes() %><div id="newbutes"></div><a href="javascript:addbutes();">添加属性</a>（属性名称，可选值用逗号分隔）</td></tr>
  </table>
  <input type="hidden" id="valuelist" runat="server" />
  <input type="hidden" id="hiddeles" runat="server" />
  <input type="hidden" id="valuscobx" runat="server" />
  <input type="hidden" id="hiddes" runat="server" />
  <p><asp:Button ID="btncun" runat="server" Text="保存" OnClientClick="collect();" OnClick="btn_Click" /></p>
</form>
</body>
</html>
