/*
 * Handles the browser's return from an Alipay payment. It loads the partner id and key from the
 * online-payment config row, then asks the Alipay notify-query service whether the query's
 * notify_id is genuine. It also rebuilds the MD5 signature from the sorted query parameters. Only
 * when both checks agree and the trade status is one of three accepted values does it mark the
 * order's cart as paid. Page_Load calls Get_Http, BubbleSort and GetMD5 in that order, and leaves
 * the outcome text in retstr for the page markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using System.IO;
using System.Net;
using System.Collections.Specialized;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.Alipays
{
    public class Alipay_Return : System.Web.UI.Page
    {
        protected DalvoDor.Web.controls.allHead allHead1;
        protected DalvoDor.Web.controls.Left Left1;
        protected DalvoDor.Web.controls.allBottom allBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string url = "http://notify.alipay.com/trade/notify_query.do?";
            string _input_charset = "utf-8";
            string key = string.Empty;//安全检验码
            string pid = string.Empty;//合作者PID
            try
            {
                // Reads the config row with pay_ID 3, taking column 0 as the partner id and column
                // 1 as the key. If several rows came back, the last one would win; if none, both
                // stay empty and are still used below.
                using (SqlDataReader sdr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select pay_PrentID,pay_ZhangHao from MT_PayOnLine where pay_ID=3", null))
                {
                    while (sdr.Read())
                    {
                        pid = sdr[0].ToString();
                        key = sdr[1].ToString();
                    }
                }
            }
            catch
            {
                // A database failure ends the request with the failure message before any remote
                // call is made.
                retstr = "支付宝在线支付失败！";
                return;
            }
            // The notify_id is passed through as received. Get_Http turns any network error into a
            // message string, so a failed call can never equal the "true" that is required below.
            url += "&partner=" + pid + "&notify_id=" + Request.QueryString["notify_id"];
            string verify_result = Get_Http(url, 120000);

            NameValueCollection coll;
            coll = Request.QueryString;

            String[] requestarr = coll.AllKeys;

            // AllKeys is sorted in place by ordinal comparison, giving the parameter order the
            // signature needs. For example, out_trade_no, buyer_email, total_fee becomes
            // buyer_email, out_trade_no, total_fee.
            String[] Sortedstr = BubbleSort(requestarr);
            StringBuilder sbparam = new StringBuilder();
            for (int i = 0; i < Sortedstr.Length; i++)
            {
                // sign and sign_type are left out of the signed string. Every other pair is joined
                // as key=value with & between pairs, and the key is then appended with no
                // separator, as in a=1&b=2 followed directly by the key.
                if (Sortedstr[i] != "sign" && Sortedstr[i] != "sign_type")
                {
                    if (i == Sortedstr.Length - 1)
                    {
                        sbparam.Append(Sortedstr[i] + "=" + Request.QueryString[Sortedstr[i]]);
                    }
                    else
                    {
                        sbparam.Append(Sortedstr[i] + "=" + Request.QueryString[Sortedstr[i]] + "&");
                    }
                }
            }
            sbparam.Append(key);
            //md5签名
            string mysign = GetMD5(sbparam.ToString(), _input_charset);

            string sign = Request.QueryString["sign"];
            // Request[] looks in the query string, form, cookies and server variables in turn. The
            // value is cleaned before it is used as a parameter.
            string orderno = Util.ClearUnSafeString(Request["out_trade_no"]);
            // Both the local signature and the remote "true" reply are required. The comparison is
            // ordinal and case-sensitive, so a sign sent in upper case would not match the
            // lower-case digest from GetMD5.
            if (mysign == sign && verify_result == "true")//验证成功
            {
                // A verified request whose status is outside these three values updates nothing
                // and leaves retstr empty.
                if (Request.QueryString["trade_status"] == "WAIT_SELLER_SEND_GOODS" || Request.QueryString["trade_status"] == "TRADE_FINISHED" || Request.QueryString["trade_status"] == "TRADE_SUCCESS")
                {
                    // isfa=0 limits the update to rows whose isfa is 0. An unknown order number
                    // simply updates no rows, and the row count is not checked.
                    string sql = "update MT_Cart set cart_IsPay=1 where cart_OrderNo=@cart_OrderNo and isfa=0";
                    DBUtility.SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, new SqlParameter[] { new SqlParameter("@cart_OrderNo", orderno ?? string.Empty) });
                    retstr = "支付宝在线支付成功！";
                }
            }
            else//验证失败
            {
                retstr = "支付宝在线支付失败！";
            }
        }
        /// <summary>
        /// Encodes s with the named charset, hashes it and writes each of the 16 bytes as two
        /// lower-case hex digits, so the result is always 32 characters. PadLeft keeps a byte such
        /// as 0x0a as "0a" rather than "a".
        /// </summary>
        public static string GetMD5(string s, string _input_charset)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Sorts r in place by ordinal comparison and returns the same array. Each pass moves the
        /// smallest remaining item down to index i, and a pass with no swap stops early. Example:
        /// [c,a,b] becomes [a,c,b] after the first pass and [a,b,c] after the second; the third
        /// pass swaps nothing and breaks.
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {
            int i, j;
            string temp;
            bool exchange;


            for (i = 0; i < r.Length; i++) //最多做R.Length-1趟排序 
            {
                exchange = false; //本趟排序开始前，交换标志应为假

                for (j = r.Length - 2; j >= i; j--)
                {
                    if (System.String.CompareOrdinal(r[j + 1], r[j]) < 0) //交换条件
                    {
                        temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        exchange = true; //发生了交换，故将交换标志置为真 
                    }
                }

                if (!exchange) //本趟排序未发生交换，提前终止算法 
                {
                    break;
                }
            }
            return r;
        }
        /*
		形  参：a_strUrl 请求地址
		返回值：string 远程服务器响应的网页源代码
		*/
        public string Get_Http(System.String a_strUrl, int timeout)
        {
            string strResult;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
                myReq.Timeout = timeout;
                HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, Encoding.Default);
                StringBuilder strBuilder = new StringBuilder();
                // Peek returns -1 at the end of the stream, and ReadLine drops line breaks, so a
                // reply of "true" plus a newline yields exactly "true".
                while (-1 != sr.Peek())
                {
                    strBuilder.Append(sr.ReadLine());
                }

                strResult = strBuilder.ToString();
                HttpWResp.Close();
            }
            catch (Exception exp)
            {
                strResult = "错误：" + exp.Message;
            }
            return strResult;
        }


        /// <summary>
        /// The result message shown by the page; it is empty until Page_Load sets it.
        /// </summary>
        public string retstr = string.Empty;
    }
}
