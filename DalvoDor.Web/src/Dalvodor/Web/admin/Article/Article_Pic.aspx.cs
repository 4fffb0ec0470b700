/*
 * Admin page that lists the images in ArtUploadPic whose names start with the _pathFront query
 * value, with deletion and paging. Page_Load first carries out any deletion: a comma list in
 * delname, or one path in id, each path checked by GetUploadFilePath to lie inside the folder. It
 * then clamps the ano/bno index window to the file count. Finally it builds the image table and
 * links with showpic into showContent and the summary into showPageText, public fields the page
 * markup outputs.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using System.IO;
using System.Text;
namespace DalvoDor.Web.admin.Article
{
    public partial class Article_Pic : PageBase
    {
        /// <summary>
        /// ano1 and bno1 are the first and last file indices shown, both inclusive. perpagenum is
        /// the step the paging links move by, and perrownum is the number of images per table row.
        /// </summary>
        private int ano1 = 0;
        private int bno1 = 15;
        private int perpagenum = 15;
        private int perrownum = 4;
        private string dirpath = "../../ArtUploadPic/";

        protected void Page_Load(object sender, EventArgs e)
        {           
            string name;
            int i;

           
            if (Request.Params["delname"] != null)
            {
                name = Request.Params["delname"].ToString();
                i = name.Length;
                // The client script puts a comma before every selected name, so the first
                // character is dropped: ",a.jpg,b.jpg" becomes "a.jpg,b.jpg".
                name = name.Substring(1, i - 1);
                DeleteFileIds(name);
            }
            if (Request.QueryString["id"] != null)
            {
                DeleteFileId(Request.QueryString["id"].ToString());
            }

            DirectoryInfo mydir = new DirectoryInfo(Server.MapPath(dirpath));

            // With no _pathFront the pattern is "*" and every file is listed; filecount equals
            // fi.Length.
            FileInfo[] fi = mydir.GetFiles(Request["_pathFront"] + "*");
            int filecount = mydir.GetFiles(Request["_pathFront"] + "*").Length;
            if (Request.QueryString["ano"] != null)
            {
                ano1 = Util.GetStringToInt32(Request.QueryString["ano"].ToString());
            }
            else
            {
                ano1 = 0;
            }
            if (Request.QueryString["bno"] != null)
            {
                bno1 = Util.GetStringToInt32(Request.QueryString["bno"].ToString());
            }
            else
            {
                bno1 = perpagenum;
            }


            // An out-of-range start goes to 0 and an out-of-range end goes to the last index. With
            // 20 files and no query the window is 0..15, which is sixteen images.
            if (ano1 < 0 || ano1 > filecount - 1)
            {
                ano1 = 0;
            }
            if (bno1 > filecount - 1 || bno1 < 0)
            {
                bno1 = filecount - 1;
            }
            int shouno = perpagenum;

            int weiyeno = filecount - 1;
            // With fewer than perpagenum files, the first-page link ends at the last file. With no
            // files the window is 0..-1 and nothing is drawn.
            if (filecount < perpagenum)
            {
                shouno = filecount - 1;
            }

          
            showContent= showpic(ano1, bno1, fi, shouno, weiyeno);

            // For 20 files this reports 16 per page and 20/15+1 = 2 pages.
            showPageText = showPageText + "一共有" + filecount + "张图片信息,每页显示" + (perpagenum + 1) + "张,一共" + (filecount / perpagenum + 1) + "页，当前是第" + (ano1 + 1) + "张至第" + (bno1 + 1) + "张";
        }
        /// <summary>
        /// A failure, including the exception from GetUploadFilePath, is written to the page with
        /// the name and message HTML-encoded, and the page goes on.
        /// </summary>
        private void DeleteFileId(string path)
        {
            try
            {
                File.Delete(GetUploadFilePath(path));
            }
            catch (Exception ex)
            {
                Response.Write("<font color=red><b>删除文件失败！</b>删除" + HttpUtility.HtmlEncode(path) + "文件时出错!</font>" + HttpUtility.HtmlEncode(ex.Message) + "<br>解决方法：请你检查文件名的书写是否合法！　");
            }
        }

        private void DeleteFileIds(string path)
        {
            // Each name is deleted on its own, so one failure does not stop the rest.
            string[] strlist = path.Split(',');

            for (int i = 0; i < strlist.Length; i++)
            {
                try
                {
                    File.Delete(GetUploadFilePath(strlist[i].ToString()));
                }
                catch (Exception ex)
                {
                    Response.Write("<font color=red><b>删除文件失败！</b>删除" + HttpUtility.HtmlEncode(strlist[i].ToString()) + "文件时出错!</font>" + HttpUtility.HtmlEncode(ex.Message) + "<br>解决方法：请你检查文件名的书写是否合法！　");

                }

            }
        }
        private string GetUploadFilePath(string path)
        {
            // A trailing separator is added so that a sibling folder whose name merely begins with
            // the same text cannot pass the StartsWith test.
            string baseDir = Path.GetFullPath(Server.MapPath(dirpath));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // A relative path would resolve against the process's current directory, not the
            // upload folder. The links pass FileInfo.FullName, which is already absolute.
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException();
            }
            return fullPath;
        }
        public string showContent = string.Empty;
        public string showPageText = string.Empty;
        /// <summary>
        /// Emits cells for indices shuno..weino, starting a new row after every perrownum images
        /// via the counter m. It then adds the bulk-delete button and the first, previous, next and
        /// last links. Previous and next move both ends by perpagenum, so with 40 files 0..15
        /// becomes 15..30. Last spans weiyeno-perpagenum..weiyeno.
        /// </summary>
        private string showpic(int shuno, int weino, FileInfo[] fi, int shouno, int weiyeno)
        {

            int m = 1;
            StringBuilder sb = new StringBuilder();
            // deltrue asks for confirmation. getva then joins the checked delname boxes into the
            // comma-prefixed list Page_Load expects and reloads with delname and _pathFront.
            sb.Append("<script>function deltrue(p){var dt=confirm('你确定要删除吗?');if(dt){getva(p);}else{return false;}} function getva(p){var a = document.getElementsByName('delname');var fname = document.getElementsByName('filenamevalue');var n = a.length;var str='';for (var i=0; i<n; i++) {if(a[i].checked){ str+=','+a[i].value;}}if(str!=''){location.href='?delname='+str+'&_pathFront='+p;}else{alert('请选择要删除的图片！');} }function sss(){var ii=confirm('你确定要删除吗?');if(ii){return true;}else{return false;}}</script><table border=0 cellpadding=0 cellspacing=0 align=center><tr>");
            for (int i = shuno; i <= weino; i++)
            {
                // The single-delete link asks for ano=weino-16 and bno=weino-1. From 0..15 that is
                // -1 and 14, and Page_Load clamps -1 to 0.
                sb.Append("<td><table border=0 cellpadding=0 cellspacing=0 style='border:solid 1px #C9EBF9'><tr><td align=center ><a href=" + dirpath + "/" + fi[i].Name + " target=_blanck><img src=" + dirpath + "/" + fi[i].Name + " width=60 height=60 border=0> </a><a href=?&ano=" + (weino - perpagenum - 1) + "&bno=" + (weino - 1) + "&id=" + fi[i].FullName + "&_pathFront=" + HttpUtility.UrlEncode(Request["_pathFront"]) + " onclick='return sss();'>删除</a></td></tr><tr><td align=center><input type=checkbox name=delname value=" + fi[i].FullName + ">" + fi[i].Name.ToString() + "</td></tr><tr><td colspan=2 height=10> </td></tr></table><td width=15  ></td>");
                if (m % perrownum == 0) { sb.Append("</tr><tr>"); }
                m++;
            }
            sb.Append("</tr></table>");
            sb.Append("<table width='100%'><tr><td height='25' bgcolor='#DFEEFD' align='left'>");
            // _pathFront is JavaScript-encoded for the quoted argument, then attribute-encoded
            // because it sits inside the onclick attribute.
            sb.Append(@"&nbsp;&nbsp;&nbsp;<input type=button class='buttonBg' name=getva onclick=""deltrue('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Request["_pathFront"])) + @"')"" value=删除所选项>");
            sb.Append("&nbsp;&nbsp;<a href=?ano=0&bno=" + shouno + "&_pathFront=" + HttpUtility.UrlEncode(Request["_pathFront"]) + ">首页</a>&nbsp;");

            if (shuno - perpagenum >= 0)
            {
                sb.Append("<a href=?ano=" + (shuno - perpagenum) + "&bno=" + (weino - perpagenum) + "&_pathFront=" + HttpUtility.UrlEncode(Request["_pathFront"]) + ">上一页</a>&nbsp;");
            }

            if (weino + perpagenum < weiyeno)
            {
                sb.Append("<a href=?ano=" + (shuno + perpagenum) + "&bno=" + (weino + perpagenum) + "&_pathFront=" + HttpUtility.UrlEncode(Request["_pathFront"]) + ">下一页</a>&nbsp;");
            }
            if (weiyeno - perpagenum > 0)
            {
                sb.Append("<a href=?ano=" + (weiyeno - perpagenum) + "&bno=" + (weiyeno) + "&_pathFront=" + HttpUtility.UrlEncode(Request["_pathFront"]) + ">尾页</a>");
            }

            sb.Append("</td></tr></table>");

            return sb.ToString();
        }
    }
}
