/*
 * Admin sales statistics: lists each product found in the sysmcartBody order lines with its total
 * quantity sold or total sales amount, ranked and paged 20 rows per page. The category, brand and
 * date-range filters travel in the query string. addArtBtn_Click builds that query from the form
 * and redirects, and on the next GET InitBindData turns it into a WHERE clause, reselects the
 * dropdowns and builds sort links that carry the same filters. BindDataDropDownList runs before
 * InitBindData so the SelectedValue assignments find their list items. The remaining public
 * methods format values for display; intsum and SpaceVal run one query per call.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;
using DalvoDor.BLL;
using DalvoDor.Model;
using System.Text.RegularExpressions;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Drawing;
using System.Data.OleDb;
using CookieCollection = DalvoDor.Common.CookieCollection;

namespace DalvoDor.Web.admin.Counter
{
    public partial class statipro : DalvoDor.TemplateAction.PageBase
    {
        public string channelID = string.Empty;
        public string texts = string.Empty;
        public string orders = string.Empty;
        /// <summary>
        /// HTML for the amount sort link, chosen in InitBindData.
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// HTML for the quantity sort link, chosen in InitBindData.
        /// </summary>
        public string space = string.Empty;
        public string classID = string.Empty;
        public string channelBar = string.Empty;
        /// <summary>
        /// Page number from the page query value, falling back to 1 when it is absent or conversion
        /// throws.
        /// </summary>
        public int pageIndexNow = 1;
        public int j = 0;

        /// <summary>
        /// Either the pager links or a "no records found" message.
        /// </summary>
        public string ShowPageText = string.Empty;
        public string action = string.Empty;
        public string caseName = string.Empty;

        /// <summary>
        /// The full sorted result with a row_number column added; it is paged in memory.
        /// </summary>
        public DataTable ds = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {

            

            if (Request.QueryString["page"] != null)
            {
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


            // The dropdowns are filled first because InitBindData sets their SelectedValue from
            // the query string.
            if (!this.Page.IsPostBack)
            {
                BindDataDropDownList();
                InitBindData();
            }


        }







        /// <summary>
        /// 初始化绑定数据
        /// </summary>
        public void InitBindData()
        {
            


            // The base condition o_PID>0 lets every later filter be appended with " and ...".
            string sqlWhere = " where o_PID>0";


            string urlstring = string.Empty;

            if (!string.IsNullOrEmpty(Request["classid"])) {

                sqlWhere += " and classID=" + Util.GetStringToInt32(Request["classid"]);


                kind.SelectedValue = Request["classid"];
                // urlstring collects the active filters as &name=value pairs so the sort and pager
                // links keep them. For example, classid=5 and kinid=2 give "&classid=5&kinid=2".
                urlstring += "&classid=" + Server.UrlEncode(Request["classid"]);
            }
            if (!string.IsNullOrEmpty(Request["kinid"]))
            {
                sqlWhere += " and bandID=" + Util.GetStringToInt32(Request["kinid"]);

                brandnameList.SelectedValue=Request["kinid"];
                urlstring += "&kinid=" + Server.UrlEncode(Request["kinid"]);
            }


            DateTime dateValue;
            // The start date is applied only when it parses. A row passes if o_AddDate is later
            // than the value or if its date part (Dateadd/Datediff truncates it to midnight)
            // equals the value, so an order placed at any time on the start day qualifies.
            if (!string.IsNullOrEmpty(Request["dataUp"]) && DateTime.TryParse(Request["dataUp"], out dateValue))
            {
                sqlWhere = sqlWhere + " and (o_AddDate>'" + Util.ClearUnSafeString(Request["dataUp"]) + "' or Dateadd(day,Datediff(day,0, o_AddDate),0)='" + Util.ClearUnSafeString(Request["dataUp"]) + "')";
                createDate.Text = Request["dataUp"];
                urlstring += "&dataUp=" + Request["dataUp"];
            }
            

            // The end date is inclusive in the same way: o_AddDate before the value, or on that
            // same day. Without the day test, only orders before midnight at the start of the end
            // day would match.
            if(!string.IsNullOrEmpty(Request["datadow"]) && DateTime.TryParse(Request["datadow"], out dateValue))
            {
                sqlWhere=sqlWhere+" and (o_AddDate<'"+ Util.ClearUnSafeString(Request["datadow"]) +"' or Dateadd(day,Datediff(day,0, o_AddDate),0)='"+Util.ClearUnSafeString(Request["datadow"])+"')";
                createDate_text.Text = Request["datadow"];
                urlstring += "&datadow=" + Request["datadow"];
            }

            
            // These default links point to the ascending sort with the down arrow, while the
            // default query below orders by quantity descending.
            price = "&nbsp;<a title='升序排列' href='?price=up" + urlstring + "'><img title='升序排列' src='../Image/arrow_down.gif' /></a>";

            space = "<a title='升序排列' href='?Space=up" + urlstring + "' style='color: #FF6600'><img title='升序排列' src='../Image/arrow_down.gif' /></a>";



            // snum is a correlated subquery that sums o_PSum over every sysmcartBody row of that
            // o_PID, without the filters in sqlWhere. For example, lines with quantities 2 and 3
            // for one product give snum 5.
            string table = "select o_PID, o_PName,o_PPrice,pro_kind,bandID,classID,(select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID) as snum from sysmcartBody as bodys " + sqlWhere + " Group By o_PID, o_PName,o_PPrice,pro_kind,bandID,classID order by (select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID) desc"; ///根据分组条件分组

            // Space=down sorts by quantity descending and any other value ascending; the link then
            // offers the opposite direction.
            if (!string.IsNullOrEmpty(Request["Space"])) { //按数量排序

                if (Request["Space"] == "down")
                {

                    orders = "order by (select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID) desc";
                    space = "<a title='升序排列' href='?Space=up" + urlstring + "' style='color: #FF6600'><img src='../Image/arrow_down.gif' title='升序排列' /></a>";
                }
                else
                {
                    orders = "order by (select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID)";
                    space = "<a title='降序排列' href='?Space=down" + urlstring + "' style='color: #FF6600'><img src='../Image/arrow_up.gif' title='降序排列'/></a>";
                }

                table = "select o_PID, o_PName,o_PPrice,pro_kind,bandID,classID,(select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID) as snum from sysmcartBody as bodys " + sqlWhere + " Group By o_PID, o_PName,o_PPrice,pro_kind,bandID,classID " + orders + ""; ///根据分组条件分组

            
            }


            // This check runs after the Space check, so when both values are present the price
            // query replaces the quantity one.
            if (!string.IsNullOrEmpty(Request["price"]))
            { 



                if (Request["price"] == "down")
                {

                    orders = "order by ((select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID)*bodys.o_PPrice) desc";
                    price = "&nbsp;<a title='升序排列' href='?price=up" + urlstring + "'><img title='升序排列' src='../Image/arrow_down.gif' /></a>";
                
                }
                else {

                    orders = "order by ((select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID)*bodys.o_PPrice)";
                    price = "&nbsp;<a title='降序排列' href='?price=down" + urlstring + "'><img src='../Image/arrow_up.gif' title='降序排列'/></a>";
                }

                // Here snum is the amount, quantity times unit price, for example 5 × 12.50 =
                // 62.50, rather than the count.
                table = "select  o_PID, o_PName,o_PPrice,pro_kind,bandID,classID,((select sum(o_PSum) from sysmcartBody where o_PID=bodys.o_PID)*bodys.o_PPrice) as snum from sysmcartBody as bodys " + sqlWhere + " Group By o_PID, o_PName,o_PPrice,pro_kind,bandID,classID " + orders + ""; ///根据分组条件分组
            
            
            
            }

   
            Pager pagerBan = new Pager();

            
            // The whole result is loaded at once and numbered before paging.
            ds = SqlHelper.ExecuteDataTable(table); //重新查询

            DataColumn col = new DataColumn("row_number", System.Type.GetType("System.Int32"));//定义一个系统Int32类型列


            ds.Columns.Add(col); //添加到表


          int increase = 0;

                // row_number is the 1-based position in the full sorted result, so the second page
                // starts at 21.
                foreach (DataRow dr in ds.Rows)
                {
                    increase++;  //自增     
                    dr["row_number"] = increase;  //赋值
                }


            articles.DataSource = pagerBan.GetPagedTable(ds, Util.GetStringToInt32(Request["page"]), 20);
            articles.DataBind();


            // Pager links are built only when the current page has rows; ds.Rows.Count gives the
            // total used for the page count.
            if (articles.Items.Count > 0) //设置页面生成
            {
                ShowPageText = pagerBan.PageHrefByDataTable("statipro.aspx?" + urlstring, ds.Rows.Count);
            }
            else
            {
                ShowPageText = "<font style='font-size:14px;'>未找到相关记录</font>";
            }



        }



        /// <summary>
        /// 绑定数据下拉列表
        /// </summary>
        public void BindDataDropDownList()
        {
            createDate.Attributes.Add("onblur", "checkDateTime(this)");
            createDate_text.Attributes.Add("onblur", "checkDateTime(this)");


            string Sql = "select ID,bandName from MT_band where ID>0"; //商品品牌


            kind.Items.Clear(); //商品分类初始化
            brandnameList.Items.Clear();//商品品牌初始化

            // Categories come in Class_Order order. Each name gets two &nbsp; per depth level
            // above 1 and a ┝ prefix, and GetSomeString cuts it with a limit of 10. For example,
            // depth 3 gives four &nbsp; before the ┝.
            using (SqlDataReader dr = SqlHelper.ExecuteReader(@"SELECT Class_ID, Class_Name, Parent_ID, Class_Path, 
                      Class_Depth, Class_Order, Class_Des 
                      FROM MT_Proclass 
                      ORDER BY Class_Order"))
            {
                // The "0" placeholder item means "no filter" in addArtBtn_Click.
                kind.Items.Add(new ListItem("请选择商品分类", "0"));

                while (dr.Read())
                {

                    string text = string.Empty;
                    string textAdd = string.Empty;
                    for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                    {
                        textAdd += "&nbsp;&nbsp;";
                    }

                    text = textAdd + "┝" + Util.GetSomeString(dr[1].ToString(), 10);


                    kind.Items.Add(new ListItem(text, dr[0].ToString()));
                }
            }
            using (SqlDataReader dr = SqlHelper.ExecuteReader(Sql+" order by ID"))///商品品牌
            {


                // The brand list also starts with a "0" placeholder and then lists MT_band rows
                // with ID>0 in ID order.
                brandnameList.Items.Add(new ListItem("请选择商品品牌", "0"));

                while (dr.Read())
                {

                    brandnameList.Items.Add(new ListItem(dr["bandName"].ToString(), dr["ID"].ToString()));
                }
            
            }
        }





        public int intsum(string pid) {



            // Total quantity over all order lines of one product; with no lines, SUM yields NULL
            // and an empty string is passed to the conversion.
            return Util.GetStringToInt32((SqlHelper.ExecuteScalar(@"select sum(o_PSum) from sysmcartBody where o_PID=" + Util.GetStringToInt32(pid)).ToString()));
        }




        public string SpaceVal(string str,string id) {//返回金额

            string back = string.Empty;

            // The amount is intsum(id) × the given price, for example 4 × 9.5 = 38.0.
            back = (intsum(id) * Util.GetStringToDecimal(str)).ToString();

            
            return back;

        
        }

        /// <summary>
        /// 输出布尔值       
        /// </summary>
        /// <param name="valParam">输出状态参数</param>
        /// <param name="writeStr">如果参数为1输出的字符串</param>
        /// <param name="writeStrOther">如果参数为0输出的字符串</param>
        /// <returns>字符串</returns>
        public string changeIntString(int valParam, string writeStr, string writeStrOther)
        {
            // Only 1 selects writeStr; any other value, not just 0, returns writeStrOther.
            if (valParam == 1)
            {
                return writeStr;
            }
            else
            {
                return writeStrOther;
            }
        }

        /// <summary>
        /// 截断字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>截断后的字符</returns>
        public string CutString(string str,string id)
        {
            string str1 = string.Empty;

            // Only channelID 3 (a news link) or 4 (a help link) produces output; any other value
            // returns an empty string. The link text is the result of GetSomeString with a limit
            // of 10, followed by "...".
            if (Util.GetStringToInt32(Request["channelID"]) > 0)
            {
                if (Util.GetStringToInt32(Request["channelID"]) == 3)
                {
                    str1 = "<a style=\"margin-left:10px;\" target='_blank' href='/Channel/news/newsinfo.html?arid=" + Util.GetStringToInt32(id) + "' title='" + str + "'>" + Util.GetSomeString(str, 10) + "...</a>";
                }
                else if (Util.GetStringToInt32(Request["channelID"]) == 4)
                {
                    str1 = "<a style=\"margin-left:10px;\" target='_blank' href='/Channel/help/info.aspx?helpid=" + Util.GetStringToInt32(id) + "' title='" + str + "'>" + Util.GetSomeString(str, 10) + "...</a>";
                }
            }

            return str1;
        }


        /// <summary>
        /// 顶级类别或频道
        /// </summary>
        public string retChannelOrClass(string classId, string channelId, string typeId) {

            string str = string.Empty;
            string str1 = string.Empty;
            try
            {
                // "ch" looks up the channel name; any other typeId shows a class name, where class
                // "0" means the top level. Any exception returns an empty string.
                if (typeId == "ch")
                {
                    //频道
                    DalvoDor.BLL.MT_Channel channel = new DalvoDor.BLL.MT_Channel();

                    str = "Select MT_Name from MT_InforChannel where MT_id=" + Util.GetStringToInt32(channelId);
                    str = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, str, null).ToString();

                    str1 = "<a href='Article_Manage.aspx?channelID=" + channelId + "'><font color='gray'>" + str + "</font></a>";

                }
                else
                {

                    if (classId == "0")
                    {

                        str = "顶级类别";

                    }
                    else
                    {
                        DalvoDor.BLL.MT_ChannelClass classBll = new BLL.MT_ChannelClass();

                        str = classBll.GetSingleClassInfo(classId).Class_Name.ToString();

                    }
                   
                    //频道种类
                    str1 = "<a href='Article_Manage.aspx?channelID=" + channelId + "&Class_ID=" + classId + "'><font color='gray'>" + str + "</font></a>";
                }
            }
            catch
            {
            }
            return str1;
        
        }





        protected void addArtBtn_Click(object sender, EventArgs e)
        {
            string  urlstring=string.Empty;

            // Only non-placeholder selections and non-empty date boxes are added; the new URL
            // carries no page value.
            if (kind.SelectedValue!="0")
            {

                urlstring = "&classid=" + kind.SelectedValue;
            }

            if (brandnameList.SelectedValue != "0")
            {

                urlstring += "&kinid=" + brandnameList.SelectedValue;
            }

            if (!string.IsNullOrEmpty(createDate.Text))
            {
                urlstring += "&dataUp=" + createDate.Text;
            }


            if (!string.IsNullOrEmpty(createDate_text.Text))
            {
                urlstring += "&datadow=" + createDate_text.Text;
            }



            // Redirecting turns the filter into a GET request, which InitBindData handles, since
            // it runs only on non-postback requests.
            Response.Redirect("statipro.aspx?" + urlstring);
        }
    }
}
