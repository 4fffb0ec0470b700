/*
 * Handles the payment gateway's return call for an order. It reads the merchant key from
 * MT_PayOnLine and the posted order fields, then accepts the call only if two checks pass: the MD5
 * digest over order number, status, amount, currency and key must match, and the posted amount
 * must equal the stored cart amount. An accepted call with status "20" marks the cart paid, and
 * the plain-text response tells the gateway the outcome.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.Common;

namespace DalvoDor.Web._99bill
{
    public partial class receive :System.Web.UI.Page
    {
        //接收数据
        protected string v_oid;         //订单号
        protected string v_pstatus;     //支付结果
        protected string v_pstring;     //支付结果消息
        protected string v_pmode;       //支付方式
        protected string v_md5info;     //md5摘要
        protected string v_amount;       //订单实际支付金额
        protected string v_moneytype;     //币种
 
        protected string remark1;       //接受原值传回来的信息
        protected string remark2;       //接受原值传回来的信息

        //自己组成md5摘要，然后对比md5校验
        protected string v_md5str;      //md58位小写值
        protected string status_msg;    //状态信息
        protected string falg;
        protected string userid;

        /// <summary>
        /// Holds the last update statement built by Page_Load, and stays empty unless a payment is
        /// marked.
        /// </summary>
        public string sql = string.Empty;

        private void Page_Load(object sender, EventArgs e)
        {
                //读取数据库里面的密钥
                string key = String.Empty;
                string account = String.Empty;
                string sql2 = "SELECT * FROM MT_PayOnLine where pay_Name='网银在线'";

                try
                {
                    // Each row read overwrites key and account, so if several rows match, the last
                    // one read wins.
                    using (SqlDataReader dr = SqlHelper.ExecuteReader(sql2))
                    {
                        while (dr.Read())
                        {
                            key = dr["pay_MiYao"].ToString();
                            account = dr["pay_ZhangHao"].ToString();
                        }
                    }
                }
                catch (Exception)
                {
                    // A failed lookup stops the page here with only this message, before any
                    // request field is read or any order touched.
                    Response.Write("查询网银信息时出错！");
                    return;
                }
                //密钥赋值
                string MD5key  =key;
                v_oid = Request["v_oid"];
                v_pstatus = Request["v_pstatus"];
                v_pstring = Request["v_pstring"];
                v_pmode = Request["v_pmode"];
                v_md5str = Request["v_md5str"];
                v_amount = Request["v_amount"];
                v_moneytype = Request["v_moneytype"];
                remark1 = Request["remark1"];
                remark2 = Request["remark2"];

                //生成本地摘要
                string signStr = v_oid + v_pstatus + v_amount + v_moneytype + MD5key;
                //生成本地校验
                bool md5result = cn.com.chinabank.CBSecurity.MD5Util.verifyMD5(signStr, v_md5str) && Convert.ToDecimal(SqlHelper.ExecuteScalar("select cart_Amount from MT_Cart where cart_OrderNo=@cart_OrderNo", new SqlParameter("@cart_OrderNo", v_oid ?? string.Empty))) == TemplateAction.Util.GetStringToDecimal(v_amount);

                // Both checks must pass. First, v_md5str must match the digest of order number +
                // status + amount + currency + key. Second, cart_Amount must equal the posted
                // amount when both are compared as decimals. Because of &&, the cart lookup runs
                // only after the signature matches. For example, a correctly signed call for 10.00
                // is still rejected if MT_Cart holds 12.00 for that order.
                if (md5result)
                {
                    status_msg = "ok";
                    // Only status "20" changes the database. "30" writes "fail", and any other
                    // status passes the checks but gets an empty response.
                    if (v_pstatus.Equals("20"))
                    { 
                        //更改订单支付状态
                        sql = "update MT_Cart set cart_IsPay=1 where cart_OrderNo='" + (v_oid ?? string.Empty).Replace("'", "''") + "'";
                        // Before the order number is placed inside the quoted literal, null
                        // becomes an empty string and each single quote is doubled.
                        SqlHelper.ExecuteNonQuery(sql);
                        Response.Write("success");
                    }
                    else if (v_pstatus.Equals("30"))
                    {
                        //付款失败
                        Response.Write("fail");
                    }
                }
                else
                {
                    // A failed check writes nothing to the response and only records the outcome
                    // in status_msg.
                    status_msg = "error";
                }   
        }
    }
}
