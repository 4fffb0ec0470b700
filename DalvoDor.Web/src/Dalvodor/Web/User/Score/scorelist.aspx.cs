/*
 * Pages through the signed-in user's MT_Integral records, 15 per page, optionally narrowed to
 * products in a category and every class beneath it, and lets the user mark a record received.
 * Page_Load grows strWhere from the base " id<>0 " by adding a uid filter from the cookie and,
 * given classid, a product filter, then calls BindData. A hotid query value on first load makes
 * Pro_Hot set that record's type to 2 before redirecting back. GetClassName, GetName, Getpinpai
 * and gerhot return per-row strings, and gerhot reads the current data item through Eval.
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
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
namespace DalvoDor.Web.User.Score
{
    public partial class scorelist : PageBases
    {
        public string strWhere = " id<>0 ";
        /// <summary>
        /// Ò³Êý
        /// </summary>
        public int pageIndexNow = 1; public string ShowPageText = string.Empty;
        public string username = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {

            //»ñµÃÒ³Ãæ±êÇ©
            if (Request.QueryString["page"] != null)
            {
                try
                {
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
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
                strWhere += " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"));
            }
            else
            {
                // Without a positive userid, the user is sent back to the referring page or, when
                // there is none, to the login page with the current URL passed as url.
                Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "/login/Login.html?url=" + Request.RawUrl.ToString());
            }
            if (!string.IsNullOrEmpty(Request["classid"]) && Request["classid"] != "0")
            {
                string Class_ID = string.Empty;
                //»ñµÃËùÓÐ×ÓÀàID
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select Class_ID from MT_Proclass where  CHARINDEX('|'+Ltrim(Str(" + Util.GetStringToInt32(Request["classid"]) + "))+'|','|'+Class_Path+'|',0)>0"))
                {
                    while (dr.Read())
                    {
                        Class_ID += dr[0].ToString() + ",";
                    }
                }
                // The ids are joined with commas and the trailing comma is removed, giving a list
                // such as 3,5,12 for the in(...) clause.
                Class_ID = Class_ID.TrimEnd(',');
                strWhere = strWhere + " and proid in (select pro_id from MT_Pro where  pro_kind in(" + Class_ID + "))";
            }
            if (strWhere.Trim() != " id<>0")
            {
                BindData(strWhere);
            }
            //Èç¹û²»ÊÇ»Ø·¢Ò³Ãæ
            if (!Page.IsPostBack)
            {
                BindData(strWhere);
                if (!string.IsNullOrEmpty(Request["hotid"]))
                {
                    // Pro_Hot limits the update to the current user's rows, and the redirect then
                    // reloads the referring page.
                    int hotid = Util.GetStringToInt32(Request["hotid"]);
                    Pro_Hot(hotid);
                    Response.Redirect(Request.UrlReferrer.ToString());
                }
            }
        }
        /// <summary>
        /// ·µ»ØÏà¹ØÊôÐÔ
        /// </summary>
        /// <param name="_classId"></param>
        public string GetClassName(string _classId)
        {
            string className = string.Empty;
            try
            {
                // The argument is used as a pro_id: the product's classID is looked up first, then
                // that class's name.
                int ClassId = Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 classID from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));
                className = (string)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select Class_Name from MT_Proclass where Class_ID=" + ClassId, (SqlParameter[])null);
                if (string.IsNullOrEmpty(className))
                {
                    className = "<Font color='gray'>暂无类别</Font>";
                }
                else
                {
                    // The link sets classid, which Page_Load turns into the category filter.
                    className = "<a href='?classid=" + ClassId + "'>" + className + "</a>";
                }
            }
            catch
            {
                // Any failure in either lookup gives the same gray no-category text.
                className = "<Font color='gray'>暂无类别</Font>";
            }
            return className;
        }

        /// <summary>
        /// ·µ»ØÏà¹ØÊôÐÔ
        /// </summary>
        /// <param name="_classId"></param>
        public string GetName(string _classId)
        {
            string name = string.Empty;
            // Convert.ToString turns a null or DBNull result into an empty string, and the name is
            // then passed to Util.GetSomeString with 15.
            name = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 pro_type from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));
            return Util.GetSomeString(name, 15);
        }
        /// <summary>
        /// ·µ»ØÏà¹ØÊôÐÔ
        /// </summary>
        /// <param name="_classId"></param>
        public string Getpinpai(string _classId)
        {
            string name = string.Empty;
            name = Convert.ToString(SqlHelper.ExecuteScalar("select pro_brandName from MT_Pro where pro_id=" + Util.GetStringToInt32(_classId)));
            return name;
        }
        /// <summary>
        /// »ñµÃÊý¾Ý
        /// </summary>
        public void BindData(string Where)
        {
            //ÊÕ²ØÁÐ±í
            Pager pg = new Pager();
            //·ÖÒ³ÏÔÊ¾µÄÊý¾Ý
            DataSet ds = new DataSet();
            ds = pg.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Integral", "*", "id", 15, pageIndexNow, 1, Where);

            prolist.DataSource = ds;
            prolist.DataBind();
            if (ds.Tables[0].Rows.Count > 0)
            {
                ShowPageText = pg.PageText("scorelist.aspx");
                if (pg.PageCount <= 1)
                {
                    ShowPageText = string.Empty;
                }
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录!</font>";
            }
        }

        /// <summary>
        /// ÊÕ»õ
        /// </summary>
        public void Pro_Hot(int _id)
        {
            // Non-positive ids are ignored.
            if (_id > 0)
            {
                SqlHelper.ExecuteNonQuery("update MT_Integral set type=2 where uid=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and id=" + _id);
            }
        }
        public string gerhot(int hot)
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            if (hot == 0)
            {
                stb.Append("<font style='font-size:12px' >未发货</font>");
            }
            else if (hot == 1)
            {
                // Eval reads id from the item being data-bound, so this branch only works while a
                // repeater row is binding. The link navigates only if showMsg returns true, and
                // its hotid feeds the receive step in Page_Load.
                stb.Append("<a href='?hotid=" + Eval("id") + "' onclick=\"return showMsg('你确定已经收到了货物吗？如有情况请与本站联系，该操作将表示此订单交易完成，该操作不能恢复？？');\"><font color='red'>请收货</font></a>");
            }
            else if (hot == 2)
            {
                stb.Append("<font style='font-size:12px' >已完成订单</font>");
            }
            // Values other than 0, 1 and 2 return an empty string.
            return stb.ToString();
        }
    }
}
