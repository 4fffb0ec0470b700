/*
 * Ranks members who have order lines in sysmcartBody, optionally limited to one member grade. They
 * are ranked either by their count of MT_Cart rows with isfa 2 and cart_IsPay 1, or by their total
 * of price times quantity. On first load the grade drop-down is filled, then InitBindData builds
 * the query from the grade and Space query values, numbers every row of the sorted result and
 * binds one 20-row page. intsum, SpaceVal and userOrder each look up one figure for a given member
 * id. The search button only redirects with the chosen grade, so every filter arrives through the
 * query string.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.Model;
using DalvoDor.DBUtility;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin.Counter
{
    public partial class statiUserorder : DalvoDor.TemplateAction.PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList kind;
        protected Button addArtBtn;
        protected Repeater articles;
        public string price = string.Empty;
        public string texts = string.Empty;
        public string orders = string.Empty;
        public string space = string.Empty;
        public string classID = string.Empty;
        public string channelBar = string.Empty;
        public int pageIndexNow = 1;
        public int j = 0;
        public string ShowPageText = string.Empty;
        public string action = string.Empty;
		public string caseName = string.Empty;

        public DataTable ds = new DataTable();


        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                // The drop-down must be filled before InitBindData, which sets its SelectedValue
                // from the grade parameter.
                BindDataDropDownList();

                InitBindData();

            }
        }

        public void BindDataDropDownList()
        {
            kind.Items.Clear();

            using (SqlDataReader dr = SqlHelper.ExecuteReader("SELECT id, gradeName FROM MT_grade "))
            {
                // Value "0" marks the prompt item; addArtBtn_Click treats it as no grade.
                kind.Items.Add(new ListItem("请选择会员等级", "0"));

                while (dr.Read())
                {
                    kind.Items.Add(new ListItem(dr[1].ToString(), dr[0].ToString()));
                }
            }
        }

        public void InitBindData()
        {
            string Where = " where o_PID>0";
            // wups collects the query parameters that must survive into the sort links and the
            // pager links.
            string wups = string.Empty;
            if (!string.IsNullOrEmpty(Request["grade"]))
            {
                string wills = string.Empty;
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select u_ID from MT_User where u_grade=" + Util.GetStringToInt32(Request["grade"])))
                {
                    while (dr.Read())
                    {
                        wills += dr[0].ToString() + ",";
                    }
                }
                // No member of that grade yields "0", which keeps the IN list valid. Members 4 and
                // 9 give "4,9,", which becomes " and o_UID in(4,9)" once the trailing comma is
                // trimmed.
                if (string.IsNullOrEmpty(wills))
                    wills = "0";
                wills = wills.TrimEnd(',');

                Where += " and o_UID in(" + wills + ")";
                kind.SelectedValue = Request["grade"];
                wups += "&grade=" + Server.UrlEncode(Request["grade"]);
            }

            if (!string.IsNullOrEmpty(Request["Space"]))
            {

                // price holds the two sort links, with the active one coloured; orders holds the
                // matching ORDER BY clause.
                price = "<a href='?price=up" + wups + "'>会员订单量排行</a> | <a href='?Space=up" + wups + "' style='color: #FF6600'>会员购物额排行</a>";
                orders = "order by (select sum(o_PPrice*o_PSum) from sysmcartBody where o_UID=bodys.o_UID) desc";
            }
            else
            {
                price = "<a style='color: #FF6600' href='?price=up" + wups + "'>会员订单量排行</a> | <a href='?Space=up" + wups + "'>会员购物额排行</a>";
                // The default ranking counts a member's MT_Cart rows that have isfa 2 and
                // cart_IsPay 1, the same test intsum uses.
                orders = "order by (select count(cart_ID) from MT_Cart where cart_UID=bodys.o_UID and MT_Cart.isfa = 2 AND MT_Cart.cart_IsPay = 1) desc";
            }

            // Grouping by o_UID gives one row per member, so the result has a single o_UID column.
            string strsql = "SELECT o_UID FROM sysmcartBody as bodys " + Where + " GROUP BY o_UID " + orders;

            Pager p = new Pager("", 20, Util.ClearUnSafeString(Request["page"]));
            ds = SqlHelper.ExecuteDataTable(strsql);

            #region 编辑排序号
            // Ranks are written over the whole sorted table before paging, so the first row of
            // page 2 shows 21, not 1.
            DataColumn dc = new DataColumn("row_number", Type.GetType("System.Int32"));
            ds.Columns.Add(dc);

            int order = 0;
            foreach (DataRow dr in ds.Rows)
            {
                order++;
                dr["row_number"] = order;
            }

            #endregion

            // The whole result is loaded and GetPagedTable cuts out the requested 20-row page; the
            // pager is given the full row count.
            articles.DataSource = p.GetPagedTable(ds, Util.GetStringToInt32(Request["page"]), 20);
            articles.DataBind();
            if (articles.Items.Count > 0)
            {
                ShowPageText = p.PageHrefByDataTable("statiUserorder.aspx?" + wups, ds.Rows.Count);//绑定上一页下一页等脚本
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }
        }

        public int intsum(string pid)
        {
            // Counts, for one member, the same MT_Cart rows used by the default ranking.
            return Util.GetStringToInt32(SqlHelper.ExecuteScalar("select count(cart_UID) from MT_Cart where cart_UID=" + Util.GetStringToInt32(pid) + " and isfa=2 and cart_IsPay=1").ToString());
        }

        public string SpaceVal(string pid)
        {
            string strPrice = string.Empty;

            strPrice = SqlHelper.ExecuteScalar("select sum(o_PPrice*o_PSum) from sysmcartBody where o_UID=" + Util.GetStringToInt32(pid)).ToString();
            // An empty sum text is shown as 0.00.
            if (string.IsNullOrEmpty(strPrice))
            {
                strPrice = "0.00";
            }

            return strPrice;
        }

        public string userOrder(string pid)
        {
            string nameGrade = string.Empty;

            // Convert.ToString turns a missing value into an empty string rather than throwing,
            // before the grade goes to UsuWebData.getlever.
            nameGrade = Convert.ToString(SqlHelper.ExecuteScalar("select top 1 u_grade  from MT_User where u_ID=" + Util.GetStringToInt32(pid)));

            nameGrade = UsuWebData.getlever(nameGrade);

            return nameGrade;
        }


        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            string pages = string.Empty;
            if (kind.SelectedValue != "0")
            {
                // Choosing grade 3 redirects to statiUserorder.aspx?&grade=3; the prompt item
                // leaves the query empty and so clears the filter.
                pages += "&grade=" + kind.SelectedValue;
            }

            Response.Redirect("statiUserorder.aspx?"+pages);

        }
    }
}
