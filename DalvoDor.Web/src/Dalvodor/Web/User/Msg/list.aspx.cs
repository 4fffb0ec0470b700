/*
 * Lists the signed-in visitor's own rows from MT_Msg in the orderlist Repeater, a page at a time.
 * Page_Load reads the page number from the query string and the user id and name from cookies. It
 * narrows strWhere to that uid and calls BindData only on the first request. BindData fills the
 * Repeater and sets ShowPageText for the markup, and GetTypeName turns a stored type code into its
 * label.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Msg
{
    public partial class list : PageBases
    {
        protected HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected Repeater orderlist;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        /// <summary>
        /// Base filter that Page_Load extends with " and uid=…", so it must already be a complete
        /// condition on its own.
        /// </summary>
        public string strWhere = " msg_ID>0";
        public int pageIndexNow = 1;
        /// <summary>
        /// Holds the paging links or the empty-list notice that BindData builds; it stays empty
        /// when there is only one page.
        /// </summary>
        public string ShowPageText = string.Empty;
        public string username = string.Empty;

        /// <summary>
        /// Constructor filters messages on msg_ID&gt;0 and starts paging at page 1.
        /// </summary>
        public list()
        {
            this.strWhere = " msg_ID>0";
            this.pageIndexNow = 1;
            this.ShowPageText = string.Empty;
            this.username = string.Empty;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // A value such as "abc", or one beyond the Int32 range, makes Convert.ToInt32
                    // throw, and the catch falls back to page 1; a numeric value like "-3" is kept
                    // as it is.
                    pageIndexNow = Convert.ToInt32(Request.QueryString["page"]);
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
            // username is filled only when the userid cookie yields a number above zero; otherwise
            // it keeps its empty default.
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }
            //自己的留言
            strWhere = strWhere + " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"));
            // Postbacks skip BindData, so ShowPageText keeps the empty value the constructor gives
            // it on every request.
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(string Where)
        {
            try
            {
                Pager p = new Pager();
                DataSet ds = new DataSet();
                // Asks Pager for page pageIndexNow of the MT_Msg rows matching Where, ordered on
                // msg_ID; p must be the same instance later used for PageText and PageCount.
                ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Msg", "*", "msg_ID", 15, pageIndexNow, 1, Where);
                orderlist.DataSource = ds;
                orderlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = p.PageText("list.aspx");
                    // When PageCount is 1, the links are dropped and ShowPageText is empty.
                    if (!(p.PageCount > 1))
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    // No rows for the requested page shows this notice instead of paging links.
                    ShowPageText = "<font style='font-size:14px;'>你还没有发表留言</font>";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 留言类型
        /// </summary>
        public string GetTypeName(string type)
        {
            string typename = string.Empty;
            // Codes 1, 2 and 3 give the three labels; any other number returns an empty string.
            int t = Util.GetStringToInt32(type);
            if (t == 1)
            {
                typename = "投诉";
            }
            else if (t == 2)
            {
                typename = "建议";
            }
            else if (t == 3)
            {
                typename = "咨询";
            }
            return typename;
        }
    }
}
