/*
 * Shows the lines and header of one order for the visitor whose user id is in the login cookie.
 * The query string gives the cart id (od) and the order number to display (on). On first load with
 * both present, BindData fills two repeaters from MT_Order and MT_Cart, each limited to that user
 * id and cart id. The other public methods turn stored ids and status codes into display text:
 * payment way, carrier, delivery way, picture path and shipping status. Most return an empty
 * string when their input is empty or their query fails, but GetDeliveryName lets database errors
 * through.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Order
{
    public partial class OrderDetail : PageBases
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Repeater productlist;
        protected System.Web.UI.WebControls.Repeater info;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        /// <summary>
        /// Filled only when the userid cookie parses to a positive number; otherwise it stays
        /// empty.
        /// </summary>
        public string username = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.GetStringToInt32(Util.GetCookie("userid")) > 0)
            {
                username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")));
            }

            if (!IsPostBack)
            {
                // Both od and on must be present; without either, msg and both repeaters stay
                // empty.
                if (!string.IsNullOrEmpty(Request["od"]) && !string.IsNullOrEmpty(Request["on"]))
                {
                    // The order number is HTML-encoded before it goes into the label text.
                    msg.Text = "订单号" + Server.HtmlEncode(Request["on"]) + "所购商品信息:";
                    BindData();
                }
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            try
            {
                // Filtering by the cookie's user id as well as the cart id limits the rows to
                // orders of the signed-in user. Any exception leaves productlist unbound, and the
                // page still renders.
                productlist.DataSource = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select * from MT_Order where o_UID=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and o_CartID=" + Util.GetStringToInt32(Request["od"]) + "", null);
                productlist.DataBind();
            }
            catch
            {
            }

            try
            {
                // Same filter against the cart table, in its own try so that a failure here does
                // not undo the product list.
                info.DataSource = SqlHelper.ExecuteDataSet("select * from  MT_Cart where cart_UID=" + Util.GetStringToInt32(Util.GetCookie("userid")) + " and cart_ID=" + Util.GetStringToInt32(Request["od"]) + "");

                info.DataBind();
            }
            catch
            {
            }
        }

        //支付方式
        public string GetPayWayName(string id)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    result = (string)SqlHelper.ExecuteScalar("select top 1 pay_Name from MT_PayOnLine where pay_ID=" + Util.GetStringToInt32(id) + "");
                }
                catch
                {
                }
            }
            return result;
        }   

        //订单金额
        public string GetMoney(string _money)
        {
            // The value returned is always _money as passed in. The decimal conversion below does
            // not feed into it, and a failed conversion is caught.
            string _pro_price = _money;
            try
            {
                decimal _newmoney = new decimal(0);
                _newmoney = Convert.ToDecimal(_money);


            }
            catch
            {
            }

            return _pro_price;
        }

        //获得图片
        public string Getpic(string PID)
        {
            string result = string.Empty;
            try
            {
                result = (string)SqlHelper.ExecuteScalar("select top 1 pro_picpath from MT_Pro where  pro_id=" + Util.GetStringToInt32(PID));
                // An empty path or a bare "/" falls back to the default picture, while a failed
                // query returns an empty string instead.
                if (string.IsNullOrEmpty(result) || result == "/")
                {
                    result = "/Skins/image/47-47.jpg";
                }

            }
            catch
            {
            }
            return result;

        }

        /// <summary>
        /// 获得物流
        /// </summary>
        public string GetPayphydion(string id, string o_back)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    result = (string)SqlHelper.ExecuteScalar("select phyname from MT_phydion where id=" + Util.GetStringToInt32(id) + "");

                    // The tracking number is appended in red only when given: carrier X with
                    // o_back 123 gives "X 发货单号：<font style='color:red'>123</font>".
                    if (!string.IsNullOrEmpty(o_back))
                    {
                        result = result + " 发货单号：<font style='color:red'>" + o_back + "</font>";
                    }

                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 获得物流
        /// </summary>
        public string GetDeliveryName(string id)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(id))
            {
                // Ids that do not parse to a positive number skip the query and return an empty
                // string.
                if (Util.GetStringToInt32(id) > 0)
                {
                    using (SqlDataReader reader = SqlHelper.ExecuteReader("select id,dname from MT_Delivery where id=" + Util.GetStringToInt32(id) + " and flag=1"))
                    {
                        // If several rows match, the last one's dname wins; with no match the
                        // result stays empty.
                        while (reader.Read())
                        {
                            result = reader[1].ToString();
                        }
                    }
                }
            }
            return result;
        }

        public string getorder(string id)
        {
            string orderId = string.Empty;
            // Maps the shipping status code: 0 is not shipped, 1 is shipped with a confirm-receipt
            // link, and 2 is received. Any other value returns an empty string.
            if (Util.GetStringToInt32(id) == 0)
            {
                orderId = "未发货";
            }
            else if (Util.GetStringToInt32(id) == 1)
            {
                // The link carries the cart id from the od query value, not the id argument. It
                // asks the user to confirm first, since the step marks the order complete and
                // cannot be undone.
                orderId = "已发货，未收货(<a style='color:red' href='Orders.aspx?action=yes&oid=" + Server.UrlEncode(Request["od"]) + "'  onclick=\"return isAlert('你确定已经收到了货物吗？如有情况请与本站联系，该操作将表示此订单交易完成，该操作不能恢复？');\">请确认收货</a>)";
            }
            else if (Util.GetStringToInt32(id) == 2)
            {
                orderId = "已收货";
            }
            return orderId;
        }
    }
}
