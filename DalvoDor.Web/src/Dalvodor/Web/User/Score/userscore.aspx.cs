/*
 * Shows the signed-in user's paged MT_Integral records together with their score, and lets the
 * user mark a record as received. Page_Load parses the page number and builds the shared strWhere
 * filter from the userid cookie and an optional classid. Visitors without a valid cookie are
 * redirected away, while signed-in users get the list bound through BindData, which fills the
 * repeater and ShowPageText. On first load, a hotid value updates that record through Pro_Hot and
 * redirects back, and otherwise BindDatas fills the score labels. The remaining methods turn a
 * product ID or status value into display text or HTML.
 */
using System;
using System.Data;
using System.Text;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Score
{
    public partial class userScore : PageBases
    {
        /// <summary>
        /// Page_Load and BindData share this filter; every later condition is appended to it as "
        /// and ...".
        /// </summary>
        public string strWhere = " id>0 ";
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;//分页文本
        public string username = string.Empty;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                try
                {
                    // A non-numeric page value makes Convert throw, and the catch falls back to
                    // page 1.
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

            // A userid cookie that parses to a positive number is treated as signed in, and the
            // filter is limited to that uid.
            if (Util.GetStringToInt32(Util.GetCookie("userid"))>0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
                strWhere += " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"));
            }
            else
            { 
               // Response.Redirect ends the response by default, so an anonymous visitor never
               // reaches the queries below.
               Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "/login/Login.html?url=" + Request.RawUrl.ToString());
            }


            string classpath;
            if (!string.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
            {

                classpath = string.Empty;
                // CHARINDEX wraps both the ID and Class_Path in pipes, so only whole path segments
                // match. For classid 5, a path of "1|5|12" becomes "|1|5|12|" and matches, while
                // "1|15" does not.
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0"))
                {
                    while (dr.Read())
                    {
                        classpath += dr[0].ToString() + ",";
                    }
                }
                // The loop leaves a trailing comma, for example "3,5,", which is trimmed to "3,5"
                // before it goes into the IN list.
                classpath = classpath.TrimEnd(',');
                // This keeps only records whose product's pro_kind is one of the class IDs
                // collected above.
                strWhere += " and proid in (select pro_id from MT_Pro where  pro_kind in(" + classpath + "))";
            }
            if (strWhere.Trim() != " id>0")
            {
                BindData(strWhere);
            }


            if (Util.GetStringToInt32(Util.GetCookie("userid"))>0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
                if (!string.IsNullOrEmpty(Request["hotid"]))
                {
                    int hotid = Util.GetStringToInt32(Request["hotid"]);
                    Pro_Hot(hotid);
                    // Marking a record redirects back to the referrer, which also skips BindDatas
                    // for this request.
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
                // The cookie value is only tested for being non-empty inside BindDatas; the score
                // query reads the cookie again.
                BindDatas(Util.GetCookie("userid"));
            }
        }
        //积分
        public void BindDatas(string _id)
        {
            if (!string.IsNullOrEmpty(_id))
            {
                try
                {

                    // If the score is NULL or not an int, the cast throws and the label shows "0".
                    int str = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select score from  MT_User where u_ID=" + Util.GetStringToInt32(Util.GetCookie("userid")));
                    msg.Text = str.ToString();

                }
                catch
                {
                    msg.Text = "0";
                }
                try
                {
                    // The site-wide score text comes from the MT_Config row for webid; if this
                    // fails, the label keeps its markup value.
                    msgdes.Text = (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select score from MT_Config where id="+webid);
                }
                catch
                { }

            }
        }
        //获取分类名:
        public string GetClassName(string _classId)
        {
            string classname = string.Empty;
            try
            {
                // The name takes two lookups: first the product's classID, then that class's name.
                // A missing product gives a class ID of 0, which ends in the grey placeholder.
                int id = Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 classID from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));
                classname = (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select Class_Name from MT_Proclass where Class_ID=" + id);
                if (string.IsNullOrEmpty(classname))
                {
                    classname = "<Font color='gray'>暂无类别</Font>";
                }
                else
                {
                    // The link adds classid to the query string, which Page_Load turns into the
                    // class-path filter.
                    classname = "<a href='?classid=" + id + "'>" + classname + "</a>";
                }
            }
            catch
            {
                classname = "<Font color='gray'>暂无类别</Font>";
            }
            return classname;
        }
        /// <summary>
        /// 名称
        /// </summary>
        /// <param name="_classId"></param>
        /// <returns></returns>
        public string GetName(string _classId)
        {
            string classname = string.Empty;
            classname = Convert.ToString(SqlHelper.ExecuteScalar("select pro_type from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));


            return Util.GetSomeString(classname, 20);
        }

        /// <summary>
        /// 品牌
        /// </summary>
        /// <param name="_classId"></param>
        /// <returns></returns>
        public string Getpinpai(string _classId)
        {
            string brand = string.Empty;
            brand = Convert.ToString(SqlHelper.ExecuteScalar("select pro_brandName from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));


            return brand;
        }
        public void BindData(string Where)
        {

            Pager page = new Pager();
            DataSet ds = new DataSet();
            // The arguments ask for MT_Integral rows keyed by id, 10 per page, on the current page
            // number, filtered by Where.
            ds = page.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Integral", "*", "id", 10, pageIndexNow, 1, Where);
            prolist.DataSource = ds;
            prolist.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ShowPageText = page.PageText("scorelist.aspx");//输出分页html(依次为:页面,跳转页码,参数)
                // When all the rows fit on one page, the pager text is cleared so no pager is
                // shown.
                if (!(page.PageCount > 1)) ShowPageText = string.Empty;//判断一页时不显示分页文本
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }
        }
        public void Pro_Hot(int _id)
        {
            if (_id > 0)
            {
                // The update also matches the cookie's uid, so a hotid that belongs to another
                // user changes no rows. Type 2 is what gerhot shows as a completed order.
                SqlHelper.ExecuteNonQuery("update MT_Integral set type=2 where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and id=" + _id);
            }
        }

        public string gerhot(int hot)
        {

            StringBuilder hotstr = new StringBuilder();
            // Only the values 0, 1 and 2 produce text; any other value returns an empty string.
            if (hot == 0)
            {
                hotstr.Append("<font style='font-size:12px;color:#63B6DE' >未发货</font>");
            }
            else if (hot == 1)
            {
                // Eval reads the id of the row currently being bound, so this method only works
                // during data binding. The link sends hotid back to this page, which calls
                // Pro_Hot.
                hotstr.Append("<a href='?hotid=" + Eval("id") + "' onclick=\"return showMsg('你确定已经收到了货物吗？如有情况请与本站联系，该操作将表示此订单交易完成，该操作不能恢复');\"><font color='red'>请确认收货</font></a>");
            }
            else if (hot == 2)
            {
                hotstr.Append("<font style='font-size:12px;color:#63B6D' >已完成订单</font>");
            }
            return hotstr.ToString();
        }
    }
}
