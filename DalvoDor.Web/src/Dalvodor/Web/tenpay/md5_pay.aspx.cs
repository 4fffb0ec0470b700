/*
 * Builds a Tenpay payment request for one of the signed-in member's carts and redirects the
 * browser to it. It reads the merchant number and key from the MT_PayOnLine row for Tenpay and
 * takes the cart id from v_oid. It then looks up that cart's order number and amount for the
 * member named by the userid cookie, and joins the cart's ordered products into a string of links.
 * These values are set as parameters on a PayRequestHandler, which was given the merchant key, and
 * the URL the handler returns becomes the redirect target.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using tenpay;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.Model;

namespace DalvoDor.Web.tenpay
{
    public partial class md5_pay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            DalvoDor.BLL.Config bll = new DalvoDor.BLL.Config();
            DalvoDor.Model.Config model = bll.GetConfig(1);
            //财付通账号相关信息初始化
            string bargainor_id = "";//商户号
            string key = "";//密钥
            string sql = "SELECT pay_PrentID,pay_ZhangHao FROM MT_PayOnLine where pay_Name='财付通' ";
            try
            {
                using (SqlDataReader rd = SqlHelper.ExecuteReader(sql))
                {
                    // If more than one row matches, the last row read supplies both the key and
                    // the merchant number.
                    while (rd.Read()) //循环显示查询内容
                    {
                        key = rd[1].ToString();	//财付通商户密钥
                        bargainor_id = rd[0].ToString(); //商户号。由财付通统一分配的10位正整数(120XXXXXXX)号
                    }
                }
            }

            catch (Exception ex)
            {
                // A database error ends the page here and shows the message, before any payment
                // request is built.
                Response.Write("查询财付通时出错！" + ex.Message);
                return;
            }
            //当前日期
            String date_str = DateTime.Now.ToString("yyyyMMdd");
            int id = 0;
            if (!string.IsNullOrEmpty(Request["v_oid"]))
            {
                id = Util.GetStringToInt32(Request["v_oid"]);
            }
            // A missing v_oid, or one that converts to zero or less, stops with an
            // invalid-parameter message.
            if (id <= 0)
            {
                webconfigpage.Show_Msg("参数无效！");
                return;
            }
            string billNo = "";
            decimal amount = 0;
            // The cart_UID filter restricts the lookup to carts owned by the member in the userid
            // cookie; if no row matches, amount stays 0.
            using (SqlDataReader sqlDataReader = SqlHelper.ExecuteReader("select cart_OrderNo,cart_Amount from MT_Cart where cart_ID=" + Util.GetStringToInt32(Request["v_oid"]) + " and cart_UID=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
            {
                while (sqlDataReader.Read())
                {
                    billNo = sqlDataReader[0].ToString();
                    amount = Convert.ToDecimal(sqlDataReader[1]);
                }
            }
            string attach = "";
            // Errors while building the product links are swallowed, so the payment goes ahead
            // with whatever links were collected before the error.
            try
            {
                using (SqlDataReader oReader = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select o_ID,o_PID,o_PName from MT_Order where o_CartID='" + id + "' and o_UID=" + Util.GetStringToInt32(Util.GetCookie("userid")), null))
                {
                    while (oReader.Read())
                    {
                        // Each product adds a link to its info page that uses the first classID
                        // found for the product, shows its name passed through GetSomeString with
                        // 8, and ends with "|". This runs one extra scalar query per product.
                        attach = attach + "<a title='" + oReader[2].ToString() + "' href='" + model.WebUrl + "/Product/ProInfo.aspx?id=" + oReader[1].ToString() + "&classid=" + Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 classID from MT_Pro where pro_id=" + oReader[1].ToString())) + "'>" + Util.GetSomeString(oReader[2].ToString(), 8) + "</a>|";
                    }
                }
            }
            catch { }
            //订单序列号，取购物车的订单号
            String strReq = billNo;
            //交易号
            String out_trade_no = bargainor_id + date_str + strReq;
            // The return address is the current request's host under http, followed by the path in
            // the show_url app setting.
            String strReturnUrl = "http://" + Request.Url.Host.ToString() + System.Configuration.ConfigurationSettings.AppSettings["show_url"];
            global::tenpay.PayRequestHandler reqHandler = new global::tenpay.PayRequestHandler(Context);
            reqHandler.setKey(key);
            reqHandler.init();

            //----------------------------------------
            //设置支付参数 
            //----------------------------------------
            reqHandler.setParameter("bargainor_id", bargainor_id);    //商户号
            reqHandler.setParameter("sp_billno", strReq);				            //商户订单号
            // The transaction id joins the merchant number, the yyyyMMdd date and the order number
            // with no separators: merchant M, date D and order O give "MDO".
            reqHandler.setParameter("transaction_id", out_trade_no);      //交易号(商户号+8位日期+订单号)
            reqHandler.setParameter("return_url", strReturnUrl);			//支付返回地址
            reqHandler.setParameter("desc", "订单号：" + out_trade_no);      //商品名称
            reqHandler.setParameter("attach", "订单商品:" + attach);      //商品说明
            // The fee is sent in fen: an amount of 12.34 times 100 is 1234.00, which the "0"
            // format writes as "1234".
            reqHandler.setParameter("total_fee", (amount * 100).ToString("0"));		    //商品价格(分)
            //请求的URL
            string requestUrl = reqHandler.getRequestURL();
            // Redirect ends the response here, so nothing runs after the browser is sent to the
            // payment URL.
            Response.Redirect(requestUrl);//跳转
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit, so anything it sets up is in place
            // when the base initialisation raises Init.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
