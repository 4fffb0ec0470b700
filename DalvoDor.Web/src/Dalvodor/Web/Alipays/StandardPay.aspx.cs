/*
 * Builds a payment request for one cart and sends the browser to the Alipay gateway. Page_Load
 * reads the cart id from the proName request value and the user id from the userid cookie. It
 * turns the order lines into an HTML body of product links, then reads the cart's amount and order
 * number. Merchant credentials come from MT_PayOnLine, and URLs and sign type from
 * AlipayClass.AlipayConfig. All of this goes to Gateway.AliPay.CreatUrl, and the page ends with a
 * redirect instead of rendering content.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;


namespace DalvoDor.Web.Alipays
{
    public partial class StandardPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            DalvoDor.BLL.Config config = new DalvoDor.BLL.Config();
            DalvoDor.Model.Config model = config.GetConfig(1);

            // proName carries the cart id, not a product name; it is converted to an integer and
            // matched against o_CartID and cart_ID below.
            string orderNo = Request["proName"];//订单编号
            string subject = model.WebName + "的订单号:";
            string body = "商品详情：";
            //商品详情
            try
            {
                // Reads one row per order line of this cart owned by the cookie user, and each
                // line costs an extra ExecuteScalar query for the product's classID used in the
                // link. Any exception is caught and ignored, so body keeps the links appended
                // before the failure, or just its prefix.
                using (SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select o_ID,o_PID,o_PName from MT_Order where o_CartID='" + TemplateAction.Util.GetStringToInt32(orderNo) + "' and o_UID=" + TemplateAction.Util.GetStringToInt32(TemplateAction.Util.GetCookie("userid"))))
                {
                    while (sdr.Read())
                    {
                        body = body + "<a title='" + sdr[2].ToString()
                            + "' href='" + model.WebUrl + "/Product/ProInfo.aspx?id=" + sdr[1].ToString() + "&classid="
                            + Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 classID from MT_Pro where pro_id=" + sdr[1].ToString()))
                            + "'>" + TemplateAction.Util.GetSomeString(sdr[2].ToString(), 8) + "</a>|";
                    }
                }
            }
            catch
            {
            }

            string Order = string.Empty;
            // These defaults survive when the cart query finds no row or fails: price stays "1"
            // and Order stays empty, which triggers the time-based fallback below. If several rows
            // match, the last one read wins.
            string price = "1";
            string goodsSql = "select cart_Amount,cart_OrderNo from MT_Cart where cart_ID='" + TemplateAction.Util.GetStringToInt32(orderNo) + "' and cart_UID=" + TemplateAction.Util.GetStringToInt32(TemplateAction.Util.GetCookie("userid"));
            try
            {
                using (SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, goodsSql))
                {
                    while (sdr.Read())
                    {
                        price = sdr["cart_Amount"].ToString();
                        Order = sdr["cart_OrderNo"].ToString();//支付宝支付传过来订单号
                    }
                }
            }
            catch
            {
            }

            DalvoDor.Model.Config model1 = new DalvoDor.BLL.Config().GetConfig(1);
            if (string.IsNullOrEmpty(Order))
            {
                DateTime now = DateTime.Now;
                // "g" is the current culture's short date plus short time, so the value has minute
                // resolution. Only dashes, colons and spaces are stripped, so any other separator,
                // such as a slash, stays in the order number.
                Order = now.ToString("g");
                Order = Order.Replace("-", "");
                Order = Order.Replace(":", "");
                Order = Order.Replace(" ", "");
            }

            string gateway = "https://www.alipay.com/cooperate/gateway.do?";
            string provide_Customer_ID = string.Empty;
            string key = string.Empty;
            string emailAddress = string.Empty;
            // Unlike the two queries above, this one has no try/catch, so a database error here
            // propagates out of the page. Columns are taken by position as partner id, key and
            // seller email; with no row all three stay empty.
            using (SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select pay_PrentID,pay_ZhangHao,pay_Email from MT_PayOnLine where pay_ID=3"))
            {
                while (sdr.Read())
                {
                    provide_Customer_ID = sdr[0].ToString();
                    key = sdr[1].ToString();
                    emailAddress = sdr[2].ToString();
                }
            }

            AlipayClass.AlipayConfig alipayConfig = new AlipayClass.AlipayConfig();
            string inputCharset = alipayConfig.Input_charset;
            string notifyUrl = alipayConfig.Notify_url;
            string returnUrl = alipayConfig.Return_url;
            string showUrl = alipayConfig.Show_url;
            string signType = alipayConfig.Sign_type;

            string requestType = "trade_create_by_buyer";
            string outTradeNo = Order;
            string subject1 = subject + Order;
            string bodyStr = body + Order;
            string totalFee = price;
            // The charged amount is totalFee from the database; proPrice from the request only
            // appears in this display text.
            string feeStr = "订单总计" + Request["proPrice"];
            string paymentType = "directPay";
            string method = "POST";

            string extraCommonParam = "0";
            string buyerAlias = "BUYER_PAY";
            string logisticsType = "EXPRESS";
            string isNeedTransport = "0";
            string sellerIsDefault = "BUYER_PAY";

            Gateway.AliPay pay = new Gateway.AliPay();
            string url = pay.CreatUrl(gateway, requestType, provide_Customer_ID, signType, outTradeNo, subject1, bodyStr, totalFee, feeStr,
                showUrl, emailAddress, key, returnUrl, inputCharset, notifyUrl, method, extraCommonParam
                , buyerAlias, logisticsType, isNeedTransport, sellerIsDefault, paymentType);
            Response.Redirect(url);
        }
    }
}
