/*
 * Manages shop orders held in MT_Cart. It lists them ten per page with filters for payment,
 * shipping stage, day, order number and member name. It changes shipping or payment state or
 * deletes orders on request. Page_Load reads the page number, then on the first load turns query
 * values into the SQL condition strWhere and the paging query string posts, binds the list, and
 * runs any action named by action with a redirect to the referring page. searchBtn_Click only
 * builds a query string from the form and redirects, so every filter reaches Page_Load through the
 * URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.Model;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.BLL;
namespace DalvoDor.Web.admin.Order
{
    public partial class Order_Manage : DalvoDor.TemplateAction.PageBase
    {
        /// <summary>
        /// Later filters are appended as " and ..." clauses, so the condition needs this leading
        /// term even when no filter applies.
        /// </summary>
        public string strWhere = " cart_ID<>0";
        /// <summary>
        /// posts carries only the pay and action values into the pager links.
        /// </summary>
        public string posts = string.Empty;
        public string strs = string.Empty;


        public int pageIndexNow = 1;

        public string ShowPageText = string.Empty;

        public string seach = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            //加载系统参数
            SystemLable.GetSysInfo();

            if (Request.QueryString["page"] != null)
            {
                try { pageIndexNow = Util.GetStringToInt32(Request.QueryString["page"]); }
                catch { pageIndexNow = 1; }
            }
            else
                pageIndexNow = 1;
            if (!Page.IsPostBack)
            {
                createDate.Attributes.Add("onblur", "checkDateTime(this)");
                if (!string.IsNullOrEmpty(Request["pay"]))
                {
                    
                    try
                    {
                        // Any pay value selects drop-down item 1; the action block below overrides
                        // it for the later stages, so pay=1&action=1 ends with item 3 selected.
                        Dropding.SelectedValue = "1";
                        strWhere += " and cart_IsPay=" + Util.GetStringToInt32(Request["pay"]);
                        posts += "pay=" + Request["pay"];
                    }
                    catch { }

                }
                if (!string.IsNullOrEmpty(Request["action"]))
                {
                    try
                    {

                        // action 2 filters isfa=2 (item 4), 1 filters isfa=1 (item 3), and any
                        // other value filters isfa=0 (item 2), matching the links searchBtn_Click
                        // builds.
                        if (Util.GetStringToInt32(Request["action"]) == 2)
                        {
                            Dropding.SelectedValue = "4";
                            strWhere += "  and isfa=2";
                        }
                        else if (Util.GetStringToInt32(Request["action"]) == 1)
                        {
                            Dropding.SelectedValue = "3";
                            strWhere += " and isfa=" + 1;
                        }
                        else
                        {
                            Dropding.SelectedValue = "2";
                            strWhere += " and isfa=0";
                        }
                        posts += "&action=" + Request["action"];
                    }
                    catch { }
                }

                //时间
                if (!string.IsNullOrEmpty(Request["datas"]))
                {
                    createDate.Text = Util.ClearUnSafeString(Request["datas"]);
                    // Dateadd with Datediff from day 0 drops the time from cart_AddDate, so an
                    // order placed at any time on the given day matches the date string.
                    strWhere += " and Dateadd(day,Datediff(day,0, cart_AddDate),0)='" + EscapeLiteral(Util.ClearUnSafeString(Request["datas"])) + "'";
                }
                //订单号
                if (!string.IsNullOrEmpty(Request["web"]))
                {
                    txtsch.Text = Util.ClearUnSafeString(Request["web"]);
                    // The N prefix makes the pattern a Unicode literal, and EscapeLiteral keeps
                    // quotes in the search text inside the literal.
                    strWhere += " and cart_OrderNo like N'%" + EscapeLiteral(Util.ClearUnSafeString(Request["web"])) + "%'";
                }

                //搜索
                if (!string.IsNullOrEmpty(Request["uname"]))
                {
                    // uname fills the same search box as web; when both are present, the uname
                    // value is the one left showing.
                    txtsch.Text = Util.ClearUnSafeString(Request["uname"]);
                    strWhere += " and cart_UID in (select u_ID from MT_User where u_Name like N'%" + EscapeLiteral(Util.ClearUnSafeString(Request["uname"])) + "%')";
                }

                // The list is bound before the actions below run; each successful action redirects
                // to the referrer, whose reload shows the change.
                BindData(strWhere);

                //发货状态
                if (!string.IsNullOrEmpty(Request["fa"]) && !string.IsNullOrEmpty(Request["oid"]) && Request["action"] == "fa")
                {
                    try
                    {
                        // Sets the shipping state isfa of order oid to the fa value.
                        SqlHelper.ExecuteNonQuery("update MT_Cart set isfa=" + Util.GetStringToInt32(Request["fa"]) + " where cart_ID=" + Util.GetStringToInt32(Request["oid"]));
                    }
                    catch { }

                    // The redirect runs even when the update fails.
                    Response.Redirect(Request.UrlReferrer.ToString());
                }

                //付款状态
                if (!string.IsNullOrEmpty(Request["pay"]) && !string.IsNullOrEmpty(Request["oid"]) && Request["action"] == "pay")
                {
                    // Payment can only change while isfa is 0. Once an order is shipped, a script
                    // shows a notice and steps the browser back.
                    if ((int)SqlHelper.ExecuteScalar("select top 1 isfa from MT_Cart where cart_ID=" + Util.GetStringToInt32(Request["oid"])) > 0)
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "dokey", " <script>alert('提示！已经发货,不能改变付款设置');history.back();</script>");
                    }
                    else
                    {
                        SqlHelper.ExecuteNonQuery("update MT_Cart set cart_IsPay=" + Util.GetStringToInt32(Request["pay"]) + " where cart_ID=" + Util.GetStringToInt32(Request["oid"]));
                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                }

                //删除订单
                if (!string.IsNullOrEmpty(Request["cartid"]) && Request["action"] == "del")
                {
                    try
                    {
                        //删除购物车信息
                        SqlHelper.ExecuteNonQuery("delete from  MT_Cart   where cart_ID=" + Util.GetStringToInt32(Request["cartid"]));

                        // The cart row and its MT_Order rows are deleted in two separate
                        // statements.
                        SqlHelper.ExecuteNonQuery("delete from  MT_Order   where o_CartID=" + Util.GetStringToInt32(Request["cartid"]));

                        Response.Redirect(Request.UrlReferrer.ToString());
                    }
                    catch { }
                }

            }
        }

        protected void searchBtn_Click(object sender, EventArgs e)
        {
            string destUrl = "Order_Manage.aspx?";
            // A dbsch value of "0" searches by order number through web; any other value searches
            // by member name through uname.
            if (dbsch.SelectedValue == "0")
            {
                //搜索订单号
                destUrl += "web=" + txtsch.Text;
            }
            else
            {
                //搜索姓名
                destUrl += "uname=" + txtsch.Text;
            }
            if (!string.IsNullOrEmpty(createDate.Text))
                destUrl += "&datas=" + Util.ClearUnSafeString(createDate.Text);
            // Drop-down item 1 means unpaid (pay=0), and items 2, 3 and 4 mean paid with action 0,
            // 1 and 2. Page_Load turns these back into the same item.
            if (Util.GetStringToInt32(Dropding.SelectedValue) > 0)
            {

                if (Util.GetStringToInt32(Dropding.SelectedValue) == 1)
                {
                    //付款状态
                    destUrl += "&pay=0";
                }
                else if (Util.GetStringToInt32(Dropding.SelectedValue) == 2)
                {
                    //发货状态
                    destUrl += "&pay=1&action=0";
                }
                else if (Util.GetStringToInt32(Dropding.SelectedValue) == 3)
                {
                    //确认收货状态
                    destUrl += "&pay=1&action=1";
                }
                else if (Util.GetStringToInt32(Dropding.SelectedValue) == 4)
                {
                    //交易完成状态
                    destUrl += "&pay=1&action=2";
                }
            }

            Response.Redirect(destUrl);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            // Doubling each quote keeps it inside a SQL string literal, so O'Neil becomes O''Neil;
            // null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        protected HtmlForm form1;
        protected DropDownList dbsch;
        protected TextBox txtsch;
        protected DropDownList Dropding;
        protected TextBox createDate;
        protected Button btnseach;

        public string GetMoney(string _money)
        {

            string charge = _money;
            try
            {
                decimal tempCharge = new decimal(0);
                tempCharge = Convert.ToDecimal(_money);
            }
            catch { }
            return charge;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="Where"></param>
        public void BindData(string Where)
        {
            try
            {
                Pager p = new Pager();
                DataSet ds = new DataSet();
                ds = p.PageSelect(SqlHelper.ConnectionStringLocalTransaction, "MT_Cart", "*", "cart_ID", 10, pageIndexNow, 1, Where);
                orderlist.DataSource = ds;
                orderlist.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ShowPageText = p.PageText("Order_Manage.aspx?" + posts);//绑定上一页下一页等脚本
                    // One page of results needs no pager links.
                    if (p.PageCount <= 1)
                        ShowPageText = string.Empty;
                }
                else
                {
                    // When no order matches, the notice goes to strs instead of ShowPageText.
                    strs = "<font style='font-size:14px;'>暂时没有订单信息</font>";
                }
            }
            catch { }
        }


        protected Repeater orderlist;
        /// <summary>
        /// 显示会员名称
        /// </summary>
        /// <param name="_uid">会员id</param>
        public string ShowUserName(string _uid)
        {
            string resultStr = string.Empty;
            try
            {
                // Any failure of the lookup or of the string cast leaves an empty result.
                resultStr = (string)SqlHelper.ExecuteScalar("select top 1 u_Name from MT_User where u_ID=" + Util.GetStringToInt32(_uid));
            }
            catch { }

            return resultStr;
        }

        /// <summary>
        /// 取得付款方式名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPayWayName(string id)
        {
            string result = string.Empty;
            // An empty id returns an empty name without querying, and a failed lookup also gives
            // an empty name.
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    result = (string)SqlHelper.ExecuteScalar("select  pay_Name  from MT_PayOnLine where pay_ID=" + Util.GetStringToInt32(id));
                }
                catch { }
            }
            return result;
        }


        /// <summary>
        /// 取得发货方式名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetDeliveryName(string id)
        {
            string result = string.Empty;
            // Follows the same pattern as GetPayWayName, against MT_Delivery.
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    result = (string)SqlHelper.ExecuteScalar("select dname from MT_Delivery where id=" + Util.GetStringToInt32(id));
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// valuelist holds the comma-separated order ids read by delBtn_OnClick.
        /// </summary>
        protected HtmlInputHidden valuelist;
        protected Button delBtn;
        public void delBtn_OnClick(object sender, EventArgs e)
        {

            try
            {
                string strid = valuelist.Value;
                // A value such as "3,8," loses its trailing comma and splits into 3 and 8. Each
                // id's cart row and MT_Order rows are deleted in turn.
                string[] arr = strid.TrimEnd(',').Split(',');

                for (int i = 0; i < arr.Length; i++)
                {
                    string id = arr[i];
                    
                    SqlHelper.ExecuteNonQuery("delete from MT_Cart where cart_ID=" + Util.GetStringToInt32(id));
                    SqlHelper.ExecuteNonQuery("delete from MT_Order where o_CartID=" + Util.GetStringToInt32(id));
                }

                // If one delete fails, the remaining ids are skipped and no redirect happens.
                Response.Redirect(Request.UrlReferrer.ToString());
            }
            catch { }
        }
       

    }
}
