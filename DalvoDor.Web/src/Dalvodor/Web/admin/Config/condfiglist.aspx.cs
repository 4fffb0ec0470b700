/*
 * Lists MT_Config rows fifteen per page and deletes one row on request. Page_Load reads the page
 * number first so BindData, which pages with pageIndexNow, sees it. On the first load it binds the
 * list. If cid and action=del are also present, it calls User_Del and redirects to the referring
 * page, whose reload no longer shows the row.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin.Config
{
    public partial class condfiglist : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// Rows with id 0 or 1 are never listed.
        /// </summary>
        public string strWhere = "id>1";
        protected Repeater userlist;

        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try { pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else
                pageIndexNow = 1;

            if (!Page.IsPostBack)
            {
                BindData(strWhere);

                if (!string.IsNullOrEmpty(Request["cid"]) && Request["action"] == "del")
                {
                    try
                    {
                        int cid = Util.GetStringToInt32(Request["cid"]);
                        User_Del(Request["cid"]);
                        
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            try
            {
                Pager p = new Pager();
                DataSet ds = new DataSet();
                ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Config", "*", "id", 15, pageIndexNow, 1, Where);
                userlist.DataSource = ds;
                userlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = p.PageText("condfiglist.aspx");//绑定上一页下一页等脚本
                    // A single page of results needs no pager, so the pager markup is dropped.
                    if (p.PageCount <= 1)
                        ShowPageText = string.Empty;
                }
                else
                {
                    // With no rows, the pager slot shows a "no matching records" notice instead.
                    ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
                }
            }
            catch { }
        }


        public void User_Del(string _id)
        {
            // The id is converted to an integer before it is placed in the delete statement, so
            // only a number goes into the SQL; an empty id deletes nothing.
            if (!string.IsNullOrEmpty(_id))
            {
                //删除信息
                SqlHelper.ExecuteNonQuery("delete from MT_Config where id=" + Util.GetStringToInt32(_id));

            }
        }

    }
}
