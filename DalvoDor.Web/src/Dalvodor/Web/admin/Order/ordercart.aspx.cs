/*
 * Shows orders from MT_Cart, optionally filtered by the year and month given in the query string,
 * together with totals for all orders and for paid orders and a bar chart of order counts per
 * month. On first load the year dropdown is filled from the distinct years in MT_Cart. The "yer"
 * and "mch" query values then select dropdown items and extend both strWhere and posts. After that
 * the chart is drawn for the selected year, the totals are computed and the current page of rows
 * is bound. The filter button only builds a query string and redirects, so every filtered view
 * arrives as a fresh GET.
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
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.ChartExtents;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using dotnetCHARTING;

namespace DalvoDor.Web.admin.Order
{
    public class ordercart : TemplateAction.PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList dborderyeal;
        protected System.Web.UI.WebControls.DropDownList dbordermath;
        protected System.Web.UI.WebControls.Button addArtBtn;
        protected dotnetCHARTING.Chart Chart1;
        protected System.Web.UI.WebControls.Repeater orderlist;

        /// <summary>
        /// Sum of cart_Amount over the filtered orders, kept as text; getpricecall sets it to "0"
        /// when the sum is NULL.
        /// </summary>
        public string priceall = "0";
        /// <summary>
        /// Count of the filtered orders, filled from the same aggregate row as priceall.
        /// </summary>
        public string numberall = "0";
        /// <summary>
        /// Sum of cart_Amount over paid orders (isfa=2 and cart_IsPay=1) for the same year and
        /// month.
        /// </summary>
        public string userall = string.Empty;
        public string userall1 = string.Empty;
        public string price = "0";
        public string number = "0";
        public string doub = string.Empty;
        /// <summary>
        /// Count of paid orders, read from the second aggregate query in getpricecall.
        /// </summary>
        public string doubs = string.Empty;
        public string doubs1 = string.Empty;
        public string doubs2 = string.Empty;
        /// <summary>
        /// Starts with an always-true condition so that each filter can be appended as " and ...".
        /// </summary>
        public string strWhere=" cart_ID>0";
        /// <summary>
        /// Query-string suffix such as "&amp;yer=…&amp;mch=…" that is appended to the pager links
        /// so paging keeps the filter.
        /// </summary>
        public string posts = string.Empty;
        /// <summary>
        /// Current page number, starting at 1, taken from the "page" query value.
        /// </summary>
        public int pageIndexNow = 1;
        public string ShowPageText = string.Empty;
        public string seach = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["page"] != null)
            {
                // If the conversion throws, the page number falls back to 1.
                try { pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else {
                pageIndexNow = 1; }
            // The button postback needs no work here because addArtBtn_Click redirects to a GET
            // request.
            if (!Page.IsPostBack)
            {
                // The year items must exist before SelectedValue is set, because setting a value
                // that is not in the list throws ArgumentOutOfRangeException. The empty catch then
                // also skips the strWhere and posts additions for that value.
                getDBlist();
                if (!string.IsNullOrEmpty(Request["yer"]))
                {
                    try
                    {
                        dborderyeal.SelectedValue = Request["yer"];
                        strWhere += " and year(cart_AddDate)=" + Util.ClearUnSafeString(Request["yer"]) + "";
                        posts += "&yer=" + Request["yer"];
                    }
                    catch { }
                }
                // Without "yer", DropDownList reports its first item as selected, so the chart
                // shows the first year returned by getDBlist.
                GetUserRegData(Util.GetStringToInt32(dborderyeal.SelectedValue));
                if (!string.IsNullOrEmpty(Request["mch"]))
                {
                    try
                    {
                        // The month items are not filled in this class, and addArtBtn_Click treats
                        // the value "0" as no month filter.
                        dbordermath.SelectedValue = Request["mch"];
                        strWhere += " and month(cart_AddDate)=" + Util.ClearUnSafeString(Request["mch"]) + "";
                        posts += "&mch=" + Request["mch"];
                    }
                    catch { }
                }
                
                // getpricecall builds its own filter from the raw query values rather than from
                // strWhere.
                getpricecall();
                BindData(strWhere);
            }
        }

        /// <summary>
        /// 取出合同条件里的年数据
        /// </summary>
        public void getDBlist()
        {
            // One row per distinct year. The query has no ORDER BY, so the item order, and with it
            // the default selection, is whatever the database returns.
            DataTable dt = SqlHelper.ExecuteDataTable("select year(cart_AddDate) from MT_Cart group by year(cart_AddDate)");
            dborderyeal.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each item uses the year for both its text and its value, so SelectedValue can be
                // matched directly against "yer".
                dborderyeal.Items.Add(new System.Web.UI.WebControls.ListItem(dt.Rows[i][0].ToString(), dt.Rows[i][0].ToString()));
            }
        }
        public void getpricecall()
        {
            string where = string.Empty;
            if (!string.IsNullOrEmpty(Request["yer"]))
            {
                where += " and year(cart_AddDate)=" + Util.GetStringToInt32(Request["yer"]) + "";
            }
            if (!string.IsNullOrEmpty(Request["mch"]))
            {
                where += " and month(cart_AddDate)=" + Util.GetStringToInt32(Request["mch"]) + "";
            }
            // An aggregate without GROUP BY returns exactly one row. When no row matches, sum is
            // NULL and ToString gives an empty string, so priceall becomes "0". For example,
            // amounts 10, 20.5 and 5 give priceall "35.5" and numberall "3".
            using (SqlDataReader dr2 = SqlHelper.ExecuteReader("select sum(cart_Amount) as pricall, count(cart_ID) as nums from MT_Cart where cart_ID>0 " + where + ""))
            {
                while (dr2.Read())
                {
                    if (!string.IsNullOrEmpty(dr2[0].ToString()))
                    {
                        priceall = dr2[0].ToString();
                    }
                    else
                    {
                        priceall = "0";
                    }
                    numberall = dr2[1].ToString();
                }
            }
            //已付款订单统计
            using (SqlDataReader dr2 = SqlHelper.ExecuteReader("select sum(cart_Amount) as pricall, count(cart_ID) as nums from MT_Cart where isfa=2 and cart_IsPay=1 " + where + ""))
            {
                while (dr2.Read())
                {
                    if (!string.IsNullOrEmpty(dr2[0].ToString()))
                    {
                        userall = dr2[0].ToString();
                    }
                    else
                    {
                        userall = "0";
                    }
                    doubs = dr2[1].ToString();
                }
            }
        }
        public string GetMoney(string _money, string sendType)
        {
            string zs = _money;
            try
            {
                
                decimal freeMoney = new decimal(0);
                freeMoney = Convert.ToDecimal(_money);
            }
            catch
            {
            }
            return zs;
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            try
            {
                DBUtility.Pager pager = new DBUtility.Pager();
                DataSet ds = new DataSet();
                // Requests page pageIndexNow of the MT_Cart rows that match Where, six rows per
                // page, with cart_ID passed as the key column.
                ds = pager.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Cart", "*", "cart_ID", 6, pageIndexNow, 1, Where);
                orderlist.DataSource = ds;
                orderlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The links point back to this page with posts, so the year and month survive
                    // paging; the text is cleared when there is only one page.
                    ShowPageText = pager.PageText("ordercart.aspx?"+posts+"");
                    if (pager.PageCount <= 1)
                    {
                        ShowPageText = string.Empty;
                    }
                }
                else
                {
                    // When the requested page has no rows, the pager text is replaced by a "no
                    // orders yet" message.
                    ShowPageText = "暂时没有订单信息";
                }
            }
            catch { }
        }

        /// <summary>
        /// 根据用户ID显示用户昵称
        /// </summary>
        public string ShowUserName(string _uid)
        {
            string uname = string.Empty;
            try
            {
                // ExecuteScalar returns null when no user row exists, and the cast passes that
                // null on to the caller. A DBNull name makes the cast throw, and the catch then
                // leaves the empty string.
                uname = (string)SqlHelper.ExecuteScalar("select top 1 u_Name from MT_User where u_ID=" + Util.GetStringToInt32(_uid) + "");
            }
            catch
            {
            }
            return uname;
        }

        /// <summary>
        /// 获取支付方式类型
        /// </summary>
        public string GetPayWayName(string id)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    // Same lookup pattern as ShowUserName: a missing row yields null, and a
                    // failure yields the empty string.
                    name = (string)SqlHelper.ExecuteScalar("select  pay_Name  from MT_PayOnLine where pay_ID=" + Util.GetStringToInt32(id) + "");
                }
                catch
                {

                }
            }
            return name;
        }
        /// <summary>
        /// 获取配送方式
        /// </summary>
        public string GetDeliveryName(string id)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    // Looks up the delivery method name by id; a missing row yields null, and a
                    // failure leaves the empty string.
                    name = (string)SqlHelper.ExecuteScalar("select dname from MT_Delivery where id=" + Util.GetStringToInt32(id) + "");
                }
                catch
                {

                }
            }
            return name;
        }
        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            // This local shadows the posts field; it only builds the redirect target.
            string posts=string.Empty;
            if (!string.IsNullOrEmpty(dborderyeal.SelectedValue))
            {
                posts += "&yer=" + dborderyeal.SelectedValue;
            }
            // The month value "0" means all months, so no "mch" is added.
            if (dbordermath.SelectedValue != "0")
            {
                posts += "&mch=" + dbordermath.SelectedValue;
            }
            // The redirect sends the filter through the query string, where Page_Load applies it.
            Response.Redirect("ordercart.aspx?" + posts);
        }
        /// <summary>
        /// 绑定统计图
        /// </summary>
        private void GetUserRegData(int year)
        {
            Charting charting = new Charting();
            // The chart title is the year followed by the Chinese text for monthly order volume.
            charting.Title = year.ToString() + "年各月订单量";
            charting.XTitle = "月份";
            charting.YTitle = "订单量";
            charting.PicHight = 300;
            charting.PicWidth = 700;
            charting.SeriesName = "合计";
            charting.PhaysicalImagePath = "/temp/";
            charting.FileName = "userreginfo";
            charting.Type = SeriesType.Bar;
            charting.Use3D = false;
            charting.DataSource = GetDataSource(year);
            charting.CreateStatisticPic(Chart1);
        }
        public int GetUserCount(int year, int month)
        {
            // A year or month of zero or less returns 0 without querying the database.
            if (year > 0 && month > 0)
            {
                return Convert.ToInt32(SqlHelper.ExecuteScalar("select count(cart_ID) as total from MT_Cart where year(cart_AddDate)=" + year + " and month(cart_AddDate)=" + month + ""));
            }
            return 0;
        }
        /// <summary>
        /// 获取数据源
        /// </summary>
        private SeriesCollection GetDataSource(int year)
        {
            //单组数据
            SeriesCollection sesion = new SeriesCollection();
            Series series = new Series();
            series.Name = year.ToString() + "订单合计";
            dotnetCHARTING.Element element = null;
            // Builds twelve elements named "1" to "12", each filled by its own count query, so one
            // chart costs twelve database calls.
            for (int i = 1; i <= 12; i++)
            {
                element = new dotnetCHARTING.Element();
                element.Name = i.ToString();
                element.YValue = GetUserCount(year, i);
                // Every element gets the same fixed YValueStart of 10.
                element.YValueStart = 10;
                series.Elements.Add(element);
            }
            //加入第一组数据
            sesion.Add(series);

            return sesion;
        }
    }
}
