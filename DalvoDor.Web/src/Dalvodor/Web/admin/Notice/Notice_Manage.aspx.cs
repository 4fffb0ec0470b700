/*
 * Lists announcements from MT_Notice fifteen per page and deletes them either singly through the
 * query string or in bulk from a hidden id list. A bulk delete first reads each notice's
 * MT_Content, extracts the image paths from that HTML and removes those files from disk, then
 * deletes the row. On each request pageIndexNow is set from the "page" query value and feeds
 * BindData. ShowPageText carries the paging links, or a not-found notice, to the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Notice
{
    public partial class Notice_Manage : DalvoDor.TemplateAction.PageBase
    {
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        public string texts = string.Empty;
        /// <summary>
        /// Filter passed to Pager; it is empty and nothing in this class assigns it.
        /// </summary>
        public string Where = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch
                {
                     pageIndexNow  = 1;
                }
            }
            else
            {
                 pageIndexNow  = 1;
            }  
            if (!Page.IsPostBack)
            {
                // A request such as Notice_Manage.aspx?action=del&noticeId=8 deletes before the
                // list is bound, so the list already excludes the removed notice.
                if (Request["noticeId"] != ""&&Request["action"]=="del")
                {
                    DelBind();
                }
                BindData();
            }
        }
        /// <summary>
        /// 公告绑定
        /// </summary>
        public void BindData()
        {
            try
            {
                Pager pg = new Pager();
                DataSet ds = new DataSet();
                // Reads the requested page of MT_Notice rows, keyed on MT_ID, 15 per page.
                ds = pg.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Notice", "*", "MT_ID", 15, pageIndexNow, 1, Where);
                notice.DataSource = ds;
                notice.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pg.PageText("Notice_Manage.aspx");   //分页控件
                    // With a single page of results the pager links are dropped.
                    if (pg.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
                }

            }
            catch { }
        }
        /// <summary>
        /// 删除绑定
        /// </summary>
        public void DelBind()
        {
            try
            {
                // Unlike the bulk delete, this removes only the row and leaves any images named in
                // its content on disk.
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_Notice where MT_ID=" + Util.GetStringToInt32(Request["noticeId"]), null);
                BindData();
            }
            catch { }
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                string idlist = valuelist.Value;
                // The trailing comma is removed, so "2,5," splits into two ids rather than three.
                idlist = idlist.TrimEnd(',');
                string[] listid = idlist.Split(',');
                for (int i = 0; i < listid.Length; i++)
                {
                    string id = listid[i];
                    SqlDataReader dr = SqlHelper.ExecuteReader("select MT_Content from MT_Notice where MT_ID=" + Util.GetStringToInt32(id));
                    using (dr)
                    {
                        while (dr.Read())
                        {
                            // The image sources found in the notice HTML come back as one
                            // comma-joined string, which is split here into individual paths.
                            string imgstr = Util.GetImgSrcListByString(dr[0].ToString());
                            string[] imgsrc = imgstr.Split(',');
                            for (int j = 0; j < imgsrc.Length; j++)
                            {
                                string img = imgsrc[j];
                                // Each path is prefixed with "~" and mapped to a physical file, so
                                // /upload/a.jpg becomes the file behind ~/upload/a.jpg.
                                Util.DelFile(Server.MapPath("~" + img));
                            }

                        }
                    }
                    // The row is deleted only after its reader is disposed and its images are
                    // handled.
                    SqlHelper.ExecuteNonQuery("delete from MT_Notice where MT_ID=" + Util.GetStringToInt32(id));
                }
                BindData();
                // Redirecting to the referrer reloads the list. Without a referrer, the exception
                // is caught and no redirect happens.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }
        }
        /// <summary>
        /// 截取字符以.....
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string CutString(string str)
        {
            // "..." is appended to whatever Util.GetSomeString returns for length 22, so even
            // short titles end in an ellipsis.
            return Util.GetSomeString(str, 22) + "...";
        }
    }
}
