/*
 * Fills the fields of a payment request form. The key and merchant account come from the
 * MT_PayOnLine row named by the pay_Name literal, and the return URL comes from site config 1. The
 * order number, receiver details and amount come from the current user's MT_Cart row for v_oid.
 * v_md5info is the MD5 of amount, currency, order id, merchant id, return URL and key joined in
 * that order, so each of these must be set before the hash is taken.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.chinabank
{
    public class Send : System.Web.UI.Page
    {
        protected string v_amount, v_moneytype, v_md5info, v_mid, v_url, v_oid;
        protected string v_rcvname, v_rcvaddr, v_rcvtel, v_rcvpost, v_rcvemail, v_rcvmobile;
        protected string v_ordername, v_orderaddr, v_ordertel, v_orderpost, v_orderemail, v_ordermobile;
        protected string remark1, remark2;
        protected string falg,userid;
        private void Page_Load(object sender, System.EventArgs e)
        {
            string key = string.Empty;
            string v_mid1 = string.Empty;
            string sql = "SELECT * FROM MT_PayOnLine where pay_Name='网银在线'";
            try
            {
                // The loop keeps the values of the last matching row. A failed query writes an
                // error text and continues with an empty key and merchant id.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(sql))
                {
                    while (dr.Read())
                    {
                        key = dr["pay_MiYao"].ToString();
                        v_mid1 = dr["pay_ZhangHao"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                Response.Write("查询网银信息时出错！");
            }           
            DalvoDor.Model.Config conf = new DalvoDor.BLL.Config().GetConfig(1);
            string serverWebUrl = conf.WebUrl;
            v_mid = v_mid1;
            // The receive page's URL is built from the configured WebUrl, and it is also part of
            // the hashed text.
            v_url = serverWebUrl + "/chinabank/Receive.aspx";
         
            string key_value = key;

            // v_oid is null on a fresh page instance, so a fallback order number is built first:
            // the yyyyMMdd date, then the merchant id, then the HHmmss time, all in invariant
            // format.
            if (v_oid == null || v_oid.Equals(""))
            {
                DateTime newday = DateTime.Now;
                string strday = newday.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                string strtime = newday.ToString("HHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                v_oid = strday + v_mid + strtime;

            }


            v_moneytype = "CNY";

            try
            {
                // The cart is matched on both the numeric v_oid request value and the userid
                // cookie. When no row matches, or the query fails, v_oid keeps the fallback number
                // and the receiver fields and amount stay null.
                using (SqlDataReader reader = SqlHelper.ExecuteReader("select cart_OrderNo,suser,saddr,stel,spost,semail,stel2,cart_Amount from MT_Cart where cart_ID='" + Util.GetStringToInt32(Request["v_oid"]) + "' and cart_UID=" + Util.GetStringToInt32(Util.GetCookie("userid"))))
                {
                    while (reader.Read())
                    {
                        v_oid = reader[0].ToString();
                        v_rcvname = reader[1].ToString();
                        v_rcvaddr = reader[2].ToString();
                        v_rcvtel = reader[3].ToString();
                        v_rcvpost = reader[4].ToString();
                        v_rcvemail = reader[5].ToString();
                        v_rcvmobile = reader[6].ToString();
                        v_amount = reader[7].ToString();
                    }
                }
            }
            catch
            {
            }
            // Null parts add nothing to the concatenated string.
            string text = v_amount + v_moneytype + v_oid + v_mid + v_url + key_value;
           
            v_md5info = cn.com.chinabank.CBSecurity.MD5Util.getMD5(text);
            // The orderer fields and remarks are copied from the request as given and are not part
            // of the hash.
            v_ordername = Request["v_ordername"];
            v_orderaddr = Request["v_orderaddr"];
            v_ordertel = Request["v_ordertel"];
            v_orderpost = Request["v_orderpost"];
            v_orderemail = Request["v_orderemail"];
            v_ordermobile = Request["v_ordermobile"];
            remark1 = Request["remark1"];
            remark2 = Request["remark2"];
        }
    }
}
