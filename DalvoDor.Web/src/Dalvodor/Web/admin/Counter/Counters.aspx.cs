/*
 * Lists MT_Counter rows twenty per page and deletes them either one at a time through the query
 * string or in bulk from a hidden field of comma-separated ids. On every request the page number
 * is read from the "page" query value into pageIndexNow, which BindData hands to Pager.PageSelect.
 * ShowPageText carries the resulting paging links to the markup. Deletes run directly against
 * MT_Counter and are followed by a rebind or by a redirect back to the referring page.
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

namespace DalvoDor.Web.admin.Counter
{
    public partial class Counters : DalvoDor.TemplateAction.PageBase
    {
        /// <summary>
        /// Filter handed to Pager as the where clause; " id&gt;0" selects every row with a positive
        /// id.
        /// </summary>
        public string strWhere = " id>0";
        public int pageIndexNow = 1;
        /// <summary>
        /// Paging HTML for the markup: the pager links, an empty string when everything fits on one
        /// page, or a not-found notice when no rows come back.
        /// </summary>
        public string ShowPageText = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // A value that makes the conversion throw falls back to page 1 through the
                    // catch.
                    pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]);
                }
                catch
                {
                    pageIndexNow = 1;
                }
            }
            else
            {
                pageIndexNow = 1;
            }  
            if (!this.Page.IsPostBack)
            {
                // The list is bound before the delete check and bound again after a delete, so the
                // removed row is gone from the same response.
                BindData(strWhere);
                // A request such as Counters.aspx?action=del&delid=5 triggers a single delete; it
                // runs only on a first load, never on a postback.
                if (!string.IsNullOrEmpty(Request["delid"]) && Request["action"] == "del")
                {
                    try
                    {
                        Counter_Del(Request["delid"]);
                        BindData(strWhere);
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
                Pager pg = new Pager();
                DataSet ds = new DataSet();
                // Reads the MT_Counter rows for pageIndexNow, keyed on id, 20 per page, with the
                // given filter.
                ds = pg.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Counter", "*", "id", 20, pageIndexNow, 1,Where);
                counterist.DataSource = ds;
                counterist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pg.PageText("Counters.aspx");   //分页控件
                    // With 12 rows at 20 per page there is one page, so the pager is hidden.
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
        /// 删除
        /// </summary>
        public void Counter_Del(string _id)
        {
            try
            {
                if (!string.IsNullOrEmpty(_id))
                {
                    // The id passes through Util.GetStringToInt32 before it is concatenated into
                    // the delete statement.
                    SqlHelper.ExecuteNonQuery("delete from MT_Counter where id=" + Util.GetStringToInt32(_id));
                }
            }
            catch { }
        }
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The hidden field holds ids like "3,7,12,". Trimming the trailing comma before
                // splitting gives {"3","7","12"} with no empty last entry.
                string idlist = valuelist.Value;
                idlist = idlist.TrimEnd(',');
                string[] listid = idlist.Split(',');
                for (int i = 0; i < listid.Length; i++)
                {
                    string id = listid[i];
                    SqlHelper.ExecuteNonQuery("delete from MT_Counter where id=" + Util.GetStringToInt32(id));
                    BindData(strWhere);
                }

                // Redirecting back to the referrer reloads the list. Without a referrer, ToString
                // throws and the catch swallows it, so no redirect happens.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }
        }
    }
}
