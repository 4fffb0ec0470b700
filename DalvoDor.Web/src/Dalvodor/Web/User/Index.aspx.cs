/*
 * Shows a signed-in member's account home: a paged list of that member's MT_Cart rows, profile
 * fields, order and reply counts, and lists of recent articles and notices. Page_Load first reads
 * the page number. It then narrows the shared strWhere filter with the user id from the "userid"
 * cookie. Only on the first request does it pass that filter to BindData, which pages MT_Cart
 * through Pager into the respcar repeater and ShowPageText. getnew, getno and GetSureOrder return
 * HTML or status text and are not called from this class's own code. An Exit value of 1 for a
 * signed-in user clears the cookies and redirects to the site root.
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
using DalvoDor;
namespace DalvoDor.Web.User
{
    public partial class Index : DalvoDor.TemplateAction.PageBases
    {
        protected HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected Repeater respcar;
        protected DalvoDor.Web.controls.allBottom allBottom1;
        public string username = string.Empty;
        /// <summary>
        /// Keeps this default text when no MT_User row is read for the user.
        /// </summary>
        public string name = "未填";
        public string sex = string.Empty;
        public string date = string.Empty;
        /// <summary>
        /// Holds u_LoginTimes as text; stays "0" on postbacks and when there is no positive userid
        /// cookie.
        /// </summary>
        public string Longin = "0";
        public string carlist = string.Empty;
        /// <summary>
        /// Sum of the user's MT_Cart rows with isfa 0 and with isfa 1.
        /// </summary>
        public int no = 0;
        public int num = 0;
        /// <summary>
        /// Base filter for BindData; Page_Load appends the user condition before binding, e.g.
        /// userid 15 gives " cart_ID&gt;0 and cart_UID=15".
        /// </summary>
        public string strWhere = " cart_ID>0";
        public string ShowPageText = string.Empty;
        public int pageIndexNow = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any ?page value that Convert.ToInt32 rejects, such as "abc" or a number outside the
            // Int32 range, falls back to page 1.
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    pageIndexNow = System.Convert.ToInt32(Request.QueryString["page"]);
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
            // A cookie that GetStringToInt32 turns into a value above zero counts as signed in;
            // the same lookup is repeated for each query below.
            if (DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) > 0)
            {
                //个人订单
                strWhere = strWhere + " and cart_UID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid"));
                // The name is decrypted from the "username" cookie and then passed through
                // ClearUnSafeString.
                username = DalvoDor.TemplateAction.Util.ClearUnSafeString(DalvoDor.TemplateAction.Util.GetDecryptString(DalvoDor.TemplateAction.Util.GetCookie("username")));
            }
            // Profile data and counts load only on the first request; on a postback a new page
            // instance keeps the field defaults, such as no = 0.
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
                //个人信息
                if (DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) > 0)
                {
                    using (SqlDataReader dr = SqlHelper.ExecuteReader("select u_ID,u_LoginTimes,u_RName,u_LoginDate from MT_User where u_ID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid"))))
                    {
                        // If no row matches, the defaults stay; u_LoginDate is converted through
                        // its string form and kept as yyyy-MM-dd without the time.
                        while (dr.Read())
                        {
                            name = dr[2].ToString();
                            Longin = dr[1].ToString();
                            date = System.Convert.ToDateTime(dr[3].ToString()).ToString("yyyy-MM-dd");
                        }
                    }
                    // The two counts are added, so 3 rows with isfa=0 plus 2 with isfa=1 give no =
                    // 5; rows with any other isfa value are not counted.
                    no = int.Parse(SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where cart_UID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) + " and isfa=0 ").ToString());
                    no += int.Parse(SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where cart_UID=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) + " and isfa=1").ToString());
                    // Counts the user's messages whose msg_BackDes, cast to nvarchar(1000), is not
                    // an empty string.
                    num = int.Parse(SqlHelper.ExecuteScalar("select count(msg_ID) from MT_Msg where uid=" + DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) + " and cast(msg_BackDes as nvarchar(1000))<>''").ToString());
                }
            }

            // Runs on every request, postbacks included, and only after binding; it needs both a
            // positive userid cookie and Exit=1.
            if (DalvoDor.TemplateAction.Util.GetStringToInt32(DalvoDor.TemplateAction.Util.GetCookie("userid")) > 0 && DalvoDor.TemplateAction.Util.GetStringToInt32(Request["Exit"]) == 1)
            {
                Exit();
            }
        }
        //退出
        protected void goout_Click(object sender, EventArgs e)
        {
            DalvoDor.BLL.Cookie.delCookie(0);
            // The login page receives the current raw URL in its url parameter.
            Response.Redirect("/login/Login.html?url=" + Request.RawUrl.ToString() + "");
        }
        //退出
        public void Exit()
        {
            //清除cookie
            DalvoDor.TemplateAction.Util.ClearCookie("userid");
            // Both identity cookies are cleared before the redirect to the site root.
            DalvoDor.TemplateAction.Util.ClearCookie("username");
            Response.Redirect("/");
        }

        //最新动态
        public string getnew()
        {
            string show = string.Empty;
            // Builds up to seven list items from channel 3 articles, newest updateTime first;
            // titles go through GetSomeString with 15, and no rows give an empty string.
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 7 articleID,title from MT_Article where channelID=3 order by updateTime desc"))
            {
                while (dr.Read())
                {
                    show = show + "<li><a href='/Channel/news/newsinfo.html?arid=" + dr[0] + "'>·" +
                                DalvoDor.TemplateAction.Util.GetSomeString(dr[1].ToString(), 15)
                                + "</a></li>";
                }
            }
            return show;
        }
        //公告通知
        public string getno()
        {
            string show = string.Empty;
            // Same pattern as getnew, for the four notices with the highest MT_ID.
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 4 MT_ID,MT_Title from MT_Notice where  MT_ID>0 order by MT_ID desc"))
            {
                while (dr.Read())
                {
                    show = show + "<li><a href='/Channel/service/info.aspx?notice=" + dr[0] + "'>·" + DalvoDor.TemplateAction.Util.GetSomeString(dr[1].ToString(), 15) + "</a></li>";
                }
            }
            return show;
        }




        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(string Where)
        {
            Pager Pager = new Pager();
            DataSet ds = new DataSet();
            // Pages MT_Cart ten rows at a time, keyed on cart_ID, at pageIndexNow, filtered by the
            // given WHERE text.
            ds = Pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Cart", "*", "cart_ID", 10, pageIndexNow, 1, Where);
            respcar.DataSource = ds;
            respcar.DataBind();
            // Page links are shown only when rows exist and there is more than one page; e.g. 7
            // rows fit on one page, so ShowPageText is cleared. No rows give the no-orders message
            // instead.
            if (ds.Tables[0].Rows.Count > 0)
            {
                ShowPageText = Pager.PageText("Index.aspx?");
                if (Pager.PageCount <= 1)
                {
                    ShowPageText = string.Empty;
                }
            }
            else
            {

                ShowPageText = "暂时没有订单信息";
            }
        }
        /// <summary>
        /// 操作订单信息
        /// </summary>
        /// <param name="_isfa">是否付款 0未付，1付款</param>
        /// <param name="_isshou">是否售出0未售，1已售 2已收</param>
        /// <returns></returns>
        public string GetSureOrder(string _isfa, string _isshou)
        {
            // _isfa "0" gives the unpaid text whatever _isshou is. _isfa "1" with _isshou "0", "1"
            // or "2" gives awaiting shipment, awaiting receipt or finished. Any other pair, or a
            // null or empty _isfa, returns an empty string.
            string str = string.Empty;
            if (!string.IsNullOrEmpty(_isfa) && !string.IsNullOrEmpty(_isfa))
            {
                //未付款
                if (_isfa == "0")
                {
                    str = "未付款";
                }
                else if (_isfa == "1" && _isshou == "0")
                {
                    str = "等待发货";
                }
                else if (_isfa == "1" && _isshou == "1")
                {
                    str = "等待收货";
                }
                else if (_isfa == "1" && _isshou == "2")
                {
                    str = "交易结束";
                }
            }
            return str;
        }
    }
}
