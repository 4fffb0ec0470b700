/*
 * Admin list of MT_standard records with paging and deletion. Page_Load reads the page number from
 * the query string. On first load it then either deletes the record named by spaceid, when
 * actionDel is del, and rebinds, or simply binds. InitBindData fetches 20 rows per page through
 * Pager into the respce repeater, and sets ShowPageText or stat for the markup to print.
 * delBtn_OnClick deletes every id in the hidden comma list valuelist and returns to the referring
 * page.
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
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
namespace DalvoDor.Web.admin.Pro
{
    public partial class speclist : PageBase
    {
        public string classID = string.Empty;
        public string stat = string.Empty;
        public string channelBar = string.Empty;
        /// <summary>
        /// The current page, counted from 1. It falls back to 1 when no page value is given or when
        /// the conversion throws.
        /// </summary>
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        public string action = string.Empty;

        public string caseName = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Request.QueryString["page"] != null)
            {
                try
                {
                    this.pageIndexNow = Util.GetStringToInt32(this.Request.QueryString["page"]);
                }
                catch
                {
                    this.pageIndexNow = 1;
                }
            }
            else
            {
                this.pageIndexNow = 1;
            }

            if (!Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["spaceid"]) && Request["actionDel"] == "del")
                {
                    try {
                        int actid = Util.GetStringToInt32(Request["spaceid"]); 
                        // The deletion runs before InitBindData, so the rebuilt list no longer
                        // shows the removed row.
                        delspaceone(Request["spaceid"]);
                        InitBindData();
                    }
                    catch { }
                }
                else
                {
                    InitBindData();
                }
            }

        }



        public void InitBindData()
        {
            try
            {

                Pager pagedstaff = new Pager();
                string filter = string.Empty;
                DataSet staffds = new DataSet();

                // The arguments are table MT_standard, all columns, key column id, 20 rows per
                // page, the current page index, 1 and an empty filter.
                staffds = pagedstaff.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_standard", "*", "id", 20, pageIndexNow, 1, filter);
                respce.DataSource = staffds;
                respce.DataBind();
                if (staffds.Tables[0].Rows.Count > 0)
                {
                    this.ShowPageText = pagedstaff.PageText("speclist.aspx");
                    // A single page needs no navigation, so the pager text is cleared when
                    // PageCount is 1 or less.
                    if (pagedstaff.PageCount <= 1)
                        this.ShowPageText = string.Empty;


                }
                else
                {
                    this.stat = "<font style='font-size:14px;'>未找到相关记录</font>";
                }

            }
            catch
            { 
            
            }
        }

        /// <summary>
        /// Returns str unchanged; the id and sprc arguments play no part in the result.
        /// </summary>
        public string CutString(string str, string id, string sprc)
        {
            return str;
           
        }

        public void delBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                string uplist = valuelist.Value;
                // TrimEnd drops the trailing comma before splitting, so "3,7," gives the two ids 3
                // and 7.
                string[] arrayval = uplist.TrimEnd(',').Split(',');
                for (int i = 0; i < arrayval.Length; i++)
                {
                    string val = arrayval[i];
                    // Each id gets its own delete statement with no surrounding transaction, so an
                    // exception midway leaves the earlier deletions in place.
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_standard where id=" + Util.GetStringToInt32(val), null);
                }
                // UrlReferrer is null when the browser sends no referrer. The resulting exception
                // is caught and the page renders without redirecting.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch
            { 
            
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="articleId"></param>
        public void delspaceone(string articleId)
        {
            try {
                if (!string.IsNullOrEmpty(articleId))
                {

                    // Any row count other than 1, including 0 when the id no longer exists, shows
                    // a failure alert that returns to speclist.aspx.
                    int upflag = SqlHelper.ExecuteNonQuery("delete from MT_standard where id=" + Util.GetStringToInt32(articleId));
                    if (upflag != 1)
                    {
                        alert.showAndGoClientScript("出现异常！删除失败！", "speclist.aspx", this.Page);
                    }
                }
            } catch { ;}
         
        }
    }
}
