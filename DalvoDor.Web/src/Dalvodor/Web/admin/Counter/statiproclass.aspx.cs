/*
 * Admin report that ranks product classes by units sold or by sales amount, using the order lines
 * in sysmcartBody. It can be limited to one class and a date range. Filters travel in the query
 * string: classid, dataUp and datadow, plus Space to rank by amount instead of quantity.
 * InitBindData runs one grouped query that returns the ordered class ids, numbers the rows and
 * hands a 20-row page to the repeater. intsum and SpaceVal then compute each class's totals with
 * the same date filters. The search button turns the form into a query string and redirects, so
 * every search is a fresh first load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin.Counter
{
    public class statiproclass : PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList kind;
        protected System.Web.UI.WebControls.TextBox createDate;
        protected System.Web.UI.WebControls.TextBox createDate_text;
        protected System.Web.UI.WebControls.Button addArtBtn;
        protected System.Web.UI.WebControls.Repeater articles;

        public string price = string.Empty;
        public string texts = string.Empty;
        public string orders = string.Empty;
        public string space = string.Empty;
        public string classID = string.Empty;
        public string channelBar = string.Empty;
        public int pageIndexNow = 1;
        public int j = 0;
        public string ShowPageText = "";
        public string action = string.Empty;
        public string caseName = "";
        public DataTable ds = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindDataDropDownList();
                InitBindData();
            }
        }

        /// <summary>
        /// 绑定数据库里当前的下拉菜单
        /// </summary>
        public void BindDataDropDownList()
        {
            //添加属性
            createDate.Attributes.Add("onblur", "checkDateTime(this)");
            createDate_text.Attributes.Add("onblur", "checkDateTime(this)");
            kind.Items.Clear();
            //绑定列表菜单 
            using (SqlDataReader reader = SqlHelper.ExecuteReader("SELECT Class_ID, Class_Name, Parent_ID, Class_Path, Class_Depth, Class_Order, Class_Des FROM MT_Proclass  ORDER BY Class_Order"))
            {

                // The placeholder has value 0, which the search button treats as no class filter.
                kind.Items.Add(new System.Web.UI.WebControls.ListItem("请选择商品分类", "0"));
                while (reader.Read())
                {

                    string str_preChar = string.Empty;
                    string str_fullChar = string.Empty;
                    // Indents by depth: a class at depth 3 gets two full-width spaces, then ┝ and
                    // its name, while depth 1 gets no indent.
                    for (int i = 1; i < Convert.ToInt32(reader["Class_Depth"]); i++)
                    {
                        str_fullChar = str_fullChar + "　";
                    }
                    str_preChar = str_fullChar + "┝" + reader[1].ToString();

                    kind.Items.Add(new System.Web.UI.WebControls.ListItem(str_preChar, reader[0].ToString()));
                }
            }
        }

        /// <summary>
        /// 初始化绑定的数据
        /// </summary>
        public void InitBindData()
        {
            // Only lines with a positive o_PID are counted in the ranking query.
            string where = " where o_PID>0";
            string parameter = string.Empty;
            string dates = string.Empty;
            if (!string.IsNullOrEmpty(Request["classid"]))
            {
                where = where + " and classID=" + Util.GetStringToInt32(Request["classid"]);
                kind.SelectedValue = Request["classid"];
                // Every piece of parameter starts with &, so links come out like
                // ?price=up&classid=5.
                parameter += "&classid=" + Server.UrlEncode(Request["classid"]);
            }
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                createDate.Text = Request["dataUp"];
                parameter += "&dataUp=" + Server.UrlEncode(Request["dataUp"]);
                // The lower bound keeps rows after dataUp or on the same calendar day.
                // Dateadd(day,Datediff(day,0,x),0) cuts o_AddDate to midnight, so an order at
                // 15:00 on the given date still matches.
                dates += " and (o_AddDate>@dataUp or Dateadd(day,Datediff(day,0, o_AddDate),0)=@dataUp)";
            }
            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                createDate_text.Text = Request["datadow"];
                parameter += "&datadow=" + Server.UrlEncode(Request["datadow"]);
                // The same on the upper side: rows before datadow or on that day.
                dates += " and (o_AddDate<@datadow or Dateadd(day,Datediff(day,0, o_AddDate),0)=@datadow)";

            }
            //分页
            if (!string.IsNullOrEmpty(Request["Space"]))
            {
                price = "<a href='?price=up" + parameter + "'>商品分类销售量排行</a> | <a href='?Space=up" + parameter + "' style='color: #FF6600'>商品分类销售额排行</a>";
                // Ranks by amount, the sum of price times quantity per class, repeating the date
                // filter inside the correlated subquery.
                orders = "order by (select sum(o_PPrice*o_PSum) from sysmcartBody where classID=bodys.classID" + dates + ") desc";
            }
            else
            {
                price = "<a style='color: #FF6600' href='?price=up" + parameter + "'>商品分类销售量排行</a> | <a href='?Space=up" + parameter + "'>商品分类销售额排行</a>";
                // The default ranking is by quantity sold per class.
                orders = "order by (select sum(o_PSum) from sysmcartBody where classID=bodys.classID" + dates + ") desc";
            }
            string sqlTable = "SELECT classID FROM sysmcartBody as bodys " + where + dates + " GROUP BY classID " + orders + "";
            //获取带分页的表格
            Pager p = new Pager("", 20, Request["page"]);
            //获取总数量
            ds = SqlHelper.ExecuteDataTable(sqlTable, new SqlParameter("@dataUp", Request["dataUp"]), new SqlParameter("@datadow", Request["datadow"]));
            // Row numbers are set over the whole ordered result before paging. The rank shown is
            // therefore the position in the full list, not within the page.
            DataColumn cl = new DataColumn("row_number", Type.GetType("System.Int32"));
            ds.Columns.Add(cl);
            int rownum = 0;
            foreach (DataRow dr in ds.Rows)
            {
                rownum++;
                dr["row_number"] = rownum;

            }
            articles.DataSource = p.GetPagedTable(ds, Util.GetStringToInt32(Request["page"]), 20);
            articles.DataBind();
            // Paging links are built only when the current page has rows, using the total row
            // count; otherwise a no-records message is shown.
            if (articles.Items.Count > 0)
            {
                ShowPageText = p.PageHrefByDataTable("statiproclass.aspx?" + parameter, ds.Rows.Count);
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }
        }

        /// <summary>
        /// 循环重复商品分类销售量
        /// </summary>
        public int intsum(string pid)
        {
            // Recomputes the units sold for one class, with the date bounds written into the SQL
            // as literals instead of parameters.
            string where = " classID=" + Util.GetStringToInt32(pid);
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                where = where + " and (o_AddDate>'" + Util.ClearUnSafeString(Request["dataUp"]) + "' or Dateadd(day,Datediff(day,0, o_AddDate),0)='" + Util.ClearUnSafeString(Request["dataUp"]) + "')";
            }

            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                where = where + " and (o_AddDate<'" + Util.ClearUnSafeString(Request["datadow"]) + "' or Dateadd(day,Datediff(day,0, o_AddDate),0)='" + Util.ClearUnSafeString(Request["datadow"]) + "')";
            }
            string prorice = "select sum(o_PSum) from sysmcartBody where" + where;
            return Util.GetStringToInt32((SqlHelper.ExecuteScalar(prorice)).ToString());
        }
        /// <summary>
        /// 循环重复商品分类销售额
        /// </summary>
        public string SpaceVal(string pid)
        {
            string where = " classID=" + Util.GetStringToInt32(pid);
            if (!string.IsNullOrEmpty(Request["dataUp"]))
            {
                where = where + " and (o_AddDate>'" + Util.ClearUnSafeString(Request["dataUp"]) + "' or Dateadd(day,Datediff(day,0, o_AddDate),0)='" + Util.ClearUnSafeString(Request["dataUp"]) + "')";
            }

            if (!string.IsNullOrEmpty(Request["datadow"]))
            {
                where = where + " and (o_AddDate<'" + Util.ClearUnSafeString(Request["datadow"]) + "' or Dateadd(day,Datediff(day,0, o_AddDate),0)='" + Util.ClearUnSafeString(Request["datadow"]) + "')";
            }

            string NewPrice = string.Empty;
            string prorice = "select sum(o_PPrice*o_PSum) from sysmcartBody where " + where;
            NewPrice = (SqlHelper.ExecuteScalar(prorice)).ToString();
            // An empty result, such as a class with no lines in range, is shown as 0.00.
            if (string.IsNullOrEmpty(NewPrice))
            {
                NewPrice = "0.00";
            }
            return NewPrice;
        }
        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            string parameter = string.Empty;
            // The placeholder 0 and empty dates are left out of the query string.
            if (kind.SelectedValue != "0")
            {
                parameter += "&classid=" + kind.SelectedValue;
            }
            if (!string.IsNullOrEmpty(createDate.Text))
            {
                parameter += "&dataUp=" + createDate.Text;
            }
            if (!string.IsNullOrEmpty(createDate_text.Text))
            {
                parameter += "&datadow=" + createDate_text.Text;
            }
            // Redirecting turns the search into a GET, so Page_Load rebinds with the new filters.
            // The Space choice is not carried over, so results fall back to the quantity ranking.
            Response.Redirect("statiproclass.aspx?" + parameter);
        }
    }
}
