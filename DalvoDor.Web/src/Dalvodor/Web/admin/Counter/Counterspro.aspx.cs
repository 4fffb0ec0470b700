/*
 * Admin report page that lists member grades, 20 per page. Its helpers count members, count orders
 * and total order amounts for a grade, optionally limited by a start and end registration date.
 * The dates travel in the query string as dataUp and datadow. The button redirects with them; on a
 * fresh load, BindData copies them back into the text boxes, and the helpers read them straight
 * from the request.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.admin.Counter
{
    public partial class Counterspro : PageBase
    {
        /// <summary>
        /// Set by BindData to either the HTML pager links or a not-found message.
        /// </summary>
        public string ShowPageText = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request. The filter button does not rebind; it
            // redirects and so starts a fresh request.
            if (!IsPostBack)
            {
                BindData();
            }
        }

        public void BindData()
        {
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                createDate.Text = Request["dataUp"];
            }

            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                createDate_text.Text = Request["datadow"];
            }

            Pager Pager1 = new Pager();

            DataTable dt = new DataTable();
            // All grades are loaded, and Pager then cuts the requested page out of this table in
            // memory.
            dt = SqlHelper.ExecuteDataTable("select id,gradeName from MT_grade order by id desc");

            // The page number comes from the "page" query value, and the page size is fixed at 20.
            articles.DataSource = Pager1.GetPagedTable(dt, Util.GetStringToInt32(Request["page"]), 20);
            articles.DataBind();

            if (articles.Items.Count > 0)
            {
                ShowPageText = Pager1.PageHrefByDataTable("Counterspro.aspx", dt.Rows.Count);
                // When everything fits on one page, no pager links are shown.
                if (Pager1.PageCount <= 1)
                {
                    ShowPageText = string.Empty;
                }
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }
        }

        public string getuser(string gid)
        {
            // Only users with u_Flag=1 are counted. The grade id is converted with
            // Util.GetStringToInt32 before it is concatenated into the SQL.
            string where = " u_Flag=1 and u_grade=" + Util.GetStringToInt32(gid);
            // Start bound: a user qualifies if added after the start value, or on the same
            // calendar day. Dateadd/Datediff truncate u_AddDate to midnight to get that day.
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                string dataUp = ToSqlDate(Request["dataUp"]);
                where += " and (u_AddDate>'" + dataUp + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + dataUp + "')";
            }

            // End bound: the value parses to midnight, so "<" alone would drop the whole end day.
            // The same-day equality brings it back, so a user added at 15:00 on the end day is
            // counted and both ends are inclusive.
            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                string datadow = ToSqlDate(Request["datadow"]);
                where += " and (u_AddDate<'" + datadow + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + datadow + "')";
            }

            string ss = string.Empty;
            ss = SqlHelper.ExecuteScalar("select count(u_ID) from MT_User where " + where).ToString();

            return ss;
        }

        public string getgrid(string gid)
        {
            // Counts carts whose owner is in the grade. The date filter sits inside the subquery,
            // so it tests the user's u_AddDate, not the cart's. Unlike getuser, this helper has no
            // u_Flag condition.
            string where = " cart_UID in(select u_ID from MT_User where u_grade=" + Util.GetStringToInt32(gid);
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                string dataUp = ToSqlDate(Request["dataUp"]);
                where += " and (u_AddDate>'" + dataUp + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + dataUp + "')";
            }

            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                string datadow = ToSqlDate(Request["datadow"]);
                where += " and (u_AddDate<'" + datadow + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + datadow + "')";
            }
            where += ")";

            string ss = "0";
            ss = SqlHelper.ExecuteScalar("select count(cart_ID) from MT_Cart where " + where).ToString();
            
            if (string.IsNullOrEmpty(ss))
            {
                ss = "0.00";
            }

            return ss;
        }

        public string getgrprice(string gid)
        {
            string where = " cart_UID in(select u_ID from MT_User where u_grade=" + Util.GetStringToInt32(gid);
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                string dataUp = ToSqlDate(Request["dataUp"]);
                where += " and (u_AddDate>'" + dataUp + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + dataUp + "')";
            }

            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                string datadow = ToSqlDate(Request["datadow"]);
                where += " and (u_AddDate<'" + datadow + "' or Dateadd(day,Datediff(day,0, u_AddDate),0)='" + datadow + "')";
            }
            where += ")";

            string ss = string.Empty;
            ss = SqlHelper.ExecuteScalar("select sum(cart_Amount) from MT_Cart where " + where).ToString();

            // When no carts match, the sum yields no value and its text is empty, so "0.00" is
            // returned instead.
            if (string.IsNullOrEmpty(ss))
            {
                ss = "0.00";
            }

            return ss;
        }
        
        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(createDate.Text))
            {
                str += "dataUp=" + createDate.Text;
            }

            // If only the end date is filled, the query string starts with "&", as in
            // "Counterspro.aspx?&datadow=...". With no dates, the redirect lists every grade
            // unfiltered.
            if (!string.IsNullOrEmpty(createDate_text.Text))
            {
                str += "&datadow=" + createDate_text.Text;
            }

            Response.Redirect("Counterspro.aspx?" + str);
        }

        private static string ToSqlDate(string value)
        {
            // Parses with the invariant culture and rewrites the value in the sortable "s" pattern
            // (yyyy-MM-ddTHH:mm:ss), so only this reformatted text reaches the SQL. A value that
            // cannot be parsed makes DateTime.Parse throw a FormatException.
            return DateTime.Parse(value, CultureInfo.InvariantCulture).ToString("s", CultureInfo.InvariantCulture);
        }
    }
}
