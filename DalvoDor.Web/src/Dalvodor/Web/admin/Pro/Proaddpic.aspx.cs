/*
 * Manages the extra pictures of one product, chosen by the "proid" query value. An upload stores a
 * file under UpFile/propic and inserts an MT_Propic row. A link carrying IID and P deletes that
 * row and, when the path lies inside the picture folder, the file. GetPicByColor renders the
 * stored pictures as an HTML grid four cells wide. Page_Load sends requests without proid to
 * Pro_Add.aspx, handles a pending delete, and then Bind shows a message when the product has no
 * pictures.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using System.IO;
namespace DalvoDor.Web.admin.Pro
{
    public class Proaddpic : TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel addpicpanel;
        protected FileUpload slupfile;
        protected HiddenField slpicpath;
        protected Button slupbtn;
        protected Label slpic;
        protected Label morepicmsg;
        protected Label msg;
        protected Button btnnext;

        public string upfilemax = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Every other step depends on proid, so a request without it goes to the product
                // add page.
                if (string.IsNullOrEmpty(Request["proid"]))
                {
                    Response.Redirect("Pro_Add.aspx");
                    Response.End();
                }

                
                // IID is the MT_Propic row id and P is the stored path. After the delete the
                // browser returns to the referring page.
                if (!string.IsNullOrEmpty(Request["IID"]) && !string.IsNullOrEmpty(Request["P"]))
                {
                    Delslpic(Request["P"], Request["IID"]);
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
                Bind();              
            }
        }
        /// <summary>
        /// Convert.ToString turns both a null and a DBNull result into an empty string, so a
        /// missing product yields "".
        /// </summary>
        public string GetEditProFastLink(string id)
        {
            string type = string.Empty;
            type = Convert.ToString(SqlHelper.ExecuteScalar("select pro_type from MT_Pro where pro_id=" + TemplateAction.Util.GetStringToInt32(id) + ""));
            return type;
        }
        public void Bind()
        {
            if (!string.IsNullOrEmpty(Request["proid"]))
            {
                // int.Parse throws FormatException on a non-numeric proid instead of falling back
                // to a default.
                DataTable dt = SqlHelper.ExecuteDataTable("select id,propicUrl from MT_Propic where  proid=" + int.Parse(Request["proid"]) + "");
                
                // Only the empty case is handled here; the pictures themselves are rendered by
                // GetPicByColor.
                if (!(dt.Rows.Count > 0))
                {
                    morepicmsg.Text = "<br><center>暂无任何商品图片！</center>";
                }
            }
        }
        /// <summary>
        /// 获取颜色对应的图片绑定
        /// </summary>
        public string GetPicByColor(int id)
        {
            StringBuilder li = new StringBuilder();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select id,propicUrl from MT_Propic where  proid=" + id + ""))
            {
                int num = 1;
                li.Append("<table border=0 cellpadding=2 cellspacing=2 align=center width='100%' style='border:solid 1px #DDDDDD; padding:5px' ><tr>");
                while (dr.Read())
                {
                    li.Append("<td style='border:solid 1px #DDDDDD; padding:5px'><table border=0 cellpadding=1 cellspacing=1 align=center width='130'   ><tr>");
                    li.Append("<td height=120 width=85>图片：<a href=\"../../" + dr[1].ToString() + "\" target=\"_blank\"><img src=\"../../" + dr[1].ToString() + "\"  height=80 width=80 border=\"0\" /></a></td>");
                    li.Append("</td> </tr>");
                    li.Append("<tr><td colspan=2><a href=\"?IID=" + dr[0].ToString() + "&proid=" + Request["proid"] + "&P=" + dr[1].ToString() + "\"  style=\"color:red\" onclick=\"return confirm('您确定要删除吗？')\">删除</a></td></tr></table>");
                    li.Append("</td>");
                    // A row is closed after every fourth cell, so 9 pictures give rows of 4, 4 and
                    // 1. A count that is a multiple of four ends with an empty row.
                    if (num % 4 == 0)
                    {
                        li.Append("</tr><tr>");
                    }
                    num++;

                }
                li.Append("</tr></table>");
            }
            return li.ToString();
        }

        /// <summary>
        /// The database row is deleted first in every case where the three values are present. The
        /// file is removed only when its full path starts with the picture folder path plus a
        /// trailing separator, so a sibling folder such as "propic2" does not match, and a P whose
        /// ".." segments climb out of the folder is left untouched.
        /// </summary>
        private void Delslpic(string p,string id)
        {
            if (!string.IsNullOrEmpty(Request["proid"]) && !string.IsNullOrEmpty(p) && !string.IsNullOrEmpty(id))
            {
                SqlHelper.ExecuteNonQuery("delete from MT_Propic where id=" + TemplateAction.Util.GetStringToInt32(id));
                string picDir = Path.GetFullPath(Server.MapPath("~/UpFile/propic")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string appPath = Path.GetFullPath(Server.MapPath("~/" + p));
                if (appPath.StartsWith(picDir, StringComparison.OrdinalIgnoreCase) && File.Exists(appPath))
                {
                    File.Delete(appPath);
                }
            }


        }
        
        protected void slupbtn_Click(object sender, EventArgs e)
        {
            slpic.Text = string.Empty;
            // Uploading requires a positive product id; otherwise the handler does nothing beyond
            // clearing the message.
            if (!string.IsNullOrEmpty(Request["proid"])&&TemplateAction.Util.GetStringToInt32(Request["proid"])>0)
            {
                bool flag = true;
                string upimgpath = string.Empty;
                if (!string.IsNullOrEmpty(this.slupfile.FileName.ToString()))
                {
                    // The returned string is either the stored path or text containing "error".
                    // The latter is shown to the user and stops the handler.
                    upimgpath = DBUtility.UploadFile.UploadPicFileLong(slupfile, "UpFile/propic", "sl", 500);//上传小图（"/UpFile/propic/..."，与 Pro_Add、Pro_Modi 和前台读的形式一致）
                    if (!(upimgpath.IndexOf("error") == -1))
                    {
                        flag = false;
                        this.slpic.Text = "<br>图片上传失败！" + upimgpath;
                        return;
                    }
                    // The path is kept in the hidden field. When no file is chosen, the value
                    // posted in that field is what gets inserted.
                    slpicpath.Value = upimgpath;
                    this.slupfile.Dispose();
                }
                if (flag)
                {
                    if (!string.IsNullOrEmpty(slpicpath.Value))
                    {
                        SqlParameter[] pras = 
                    {
                        new SqlParameter("@proid",SqlDbType.Int),
                        new SqlParameter("@propicUrl",SqlDbType.NVarChar,100)
                    };
                        pras[0].Value = TemplateAction.Util.GetStringToInt32(Request["proid"]);
                        pras[1].Value = slpicpath.Value;
                        // The insert uses parameters, and the URL parameter is declared as
                        // NVarChar of length 100.
                        if (SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_Propic(proid,propicUrl) values(@proid,@propicUrl)", pras) > 0)
                        {
                            // The script alerts and then reloads the page with only proid, which
                            // discards the postback state.
                            Response.Write("<script>alert('上传成功');location.href='Proaddpic.aspx?proid=" + Request["proid"] + "'</script>");
                        }
                        else
                        {
                            slpic.Text = "请上传正确的图片！";
                        }
                    }
                    else
                    {
                        slpic.Text = "请上传图片！";
                    }
                }
                else
                {
                    slpic.Text = "请上传正确的图片！";
                }
            }
        }

        protected void btnnext_Click(object sender, EventArgs e)
        {
            // Bind only sets the empty-pictures message before the page navigates away.
            Bind();
            if (!string.IsNullOrEmpty(Request["proid"]))
            {
                // The product management page is reached through a script after an alert; without
                // proid the request is redirected to the admin index instead.
                Response.Write("<script>alert('成功！返回商品管理');location.href='Pro_Manage.aspx'</script>");
            }
            else
            {
                Response.Redirect("../index.aspx");
            }
        }
    }
}
