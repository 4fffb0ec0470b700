/*
 * Lists link rows a page at a time in a repeater and deletes rows in two ways: one row from
 * query-string parameters on a first load, or several at once from a hidden field of checked IDs
 * on postback. Page_Load sets pageIndexNow before anything is bound, because BindData hands that
 * field to the pager. BindData fills the repeater and sets ShowPageText, which the markup reads as
 * a public field. A batch delete ends with a redirect back to the referring page, so the list is
 * rebuilt by a fresh request rather than rebound in the postback.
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
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.FriendLink
{
    public partial class Link : PageBase
    {
        /// <summary>
        /// Page_Load declares a local strWhere that hides this field, so the filter it passes to
        /// BindData never comes from here.
        /// </summary>
        public string strWhere =string.Empty;
        public int pageIndexNow = 1;     //显示当前显示第几页
        public string ShowPageText=string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面参数处理
            if (Request.QueryString["page"] != null)
            {
                // If converting the page parameter throws, listing falls back to the first page.
                try
                {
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
            if (!Page.IsPostBack)
            {
                string strWhere = " MT_LinkID>0";
                // A single delete comes from a plain request that carries action=del and a delid.
                // That row is removed before the list is bound, so the first view already leaves
                // it out.
                if ((Request["delid"] != "") && (Request["action"] == "del"))//单个删除
                {
                    BLL.MT_Link bll = new BLL.MT_Link();
                    bll.Delete(Util.GetStringToInt32(Request["delid"]));
                    BindData(strWhere);
                }
                BindData(strWhere);
            }
        }

        /// <summary>
        /// 分页查询方法
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            // Any error while paging or binding is swallowed, which leaves the repeater unbound
            // and ShowPageText empty.
            try
            {
                // A new Pager is made on each call, and its PageText and PageCount are read after
                // PageSelect, so they describe this query.
                Pager pager = new Pager();
                DataSet ds = new DataSet();
                ds = pager.PageSelect(DBUtility.SqlHelper.ConnectionStringLocalTransaction,
                    "MT_Link", "*", "MT_LinkID", 10, pageIndexNow, 1, Where);
                Repeater1.DataSource = ds;
                Repeater1.DataBind();
                // An empty result shows a not-found message instead of pager links. With results,
                // the links stay only when there is more than one page; for example, a PageCount
                // of 1 clears them.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = pager.PageText("Link.aspx");
                    if (pager.PageCount <= 1)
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
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void delBtn_OnClick(object sender, EventArgs e)
        {
            string xArray = valuelist.Value;//选定的复选框值
            string _IDArray;

            // TrimEnd drops the trailing comma the client appends, so '3,7,' becomes '3' and '7'.
            // Entries that do not parse as integers are skipped, and each id is placed into the
            // SQL as a parsed int.
            string[] idArray = xArray.TrimEnd(',').Split(',');

            for (int i = 0; i < idArray.Length; i++)
            {
                _IDArray = idArray[i];
                int linkId;
                if (!string.IsNullOrEmpty(_IDArray) && int.TryParse(_IDArray, out linkId))
                {
                    SqlHelper.ExecuteNonQuery("delete from MT_Link where MT_LinkID=" + linkId);

                }
            }
            // The list is reloaded by returning to the referring page, which requires the request
            // to carry a referrer.
            Response.Redirect(Request.UrlReferrer.ToString());
        }
        
    }
}
