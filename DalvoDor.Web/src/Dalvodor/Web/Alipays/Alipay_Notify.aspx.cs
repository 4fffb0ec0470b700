/*
 * Handles the asynchronous payment notification that Alipay posts to this page. It reads the
 * partner ID and key from the MT_PayOnLine row with pay_ID 3 and asks the notify-query service,
 * through Get_Http, whether the posted notify_id is genuine. It then rebuilds the MD5 signature
 * from the sorted form fields using BubbleSort and GetMD5. Only when both checks pass and the
 * trade status is one of three paid states does it mark the cart order as paid. In that case it
 * also emails a confirmation if the buyer address and all mail settings were found. The body
 * "success" or "fail" tells the caller whether verification passed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

#region 支付宝
using System.Net;
using System.IO;
using System.Text;
using System.Security.Cryptography;   
#endregion

using DalvoDor.DBUtility;
using DalvoDor.Model;
using DalvoDor.BLL;
using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.Alipays
{
    public class Alipay_Notify : System.Web.UI.Page
    {
        #region MD5加密
        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes of s as 32 lowercase hex characters, the same form
        /// that is compared with the posted sign.
        /// </summary>
        public static string GetMD5(string s)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = md5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(s));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                // "x" alone would give one digit for small bytes, so padding turns 0x0A into "0a"
                // rather than "a" and keeps every byte at two characters.
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        #endregion

        #region 冒泡排序
        /// <summary>
        /// Sorts R in place in ascending ordinal order and returns the same array instance. Ordinal
        /// comparison orders by character code, so "Sign" sorts before "body" because uppercase
        /// letters come first. An empty or single-element array comes back unchanged.
        /// </summary>
        public static string[] BubbleSort(string[] R)
        {
            int i, j;
            string temp;
            bool exchange;
            for (i = 0; i < R.Length; i++) //最多做R.Length-1趟排序    
            {
                exchange = false; //本趟排序开始前，交换标志应为假   
                // Each pass walks from the end down to i, carrying the smallest remaining value to
                // position i.
                for (j = R.Length - 2; j >= i; j--)
                {
                    if (System.String.CompareOrdinal(R[j + 1], R[j]) < 0) //交换条件   
                    {
                        temp = R[j + 1];
                        R[j + 1] = R[j];
                        R[j] = temp;
                        exchange = true; //发生了交换，故将交换标志置为真   
                    }
                }
                // For example {"a","b","c"} makes no swap in its first pass and stops there.
                if (!exchange) //本趟排序未发生交换，提前终止算法   
                {
                    break;
                }
            }
            return R;
        }
        #endregion

        #region 通过系统组件得到远程数据
        /// <summary>
        /// Fetches a_strUrl with a GET request, with timeout in milliseconds, and returns the body
        /// read with Encoding.Default. Lines are joined with no separator. Any exception is turned
        /// into a returned error text instead of being thrown.
        /// </summary>
        public string Get_Http(string a_strUrl, int timeout)
        {
            string strResult;
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
                req.Timeout = timeout;
                HttpWebResponse HttpWResp = (HttpWebResponse)req.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, Encoding.Default);
                StringBuilder strBuilder = new StringBuilder();
                while (-1 != sr.Peek())
                {
                    // ReadLine drops line breaks, so a body of "true" followed by a newline yields
                    // exactly "true", which the check in Page_Load needs.
                    strBuilder.Append(sr.ReadLine());
                }
                strResult = strBuilder.ToString();
                HttpWResp.Close();
            }
            catch (Exception exp)
            {
                // Because the error text can never equal "true", a network failure makes
                // verification fail.
                strResult = "错误：" + exp.Message;
            }
            return strResult;
        }
        #endregion  

        #region 付款方的异步通知URL
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 异步通知处理

            string url = "http://notify.alipay.com/trade/notify_query.do?";
            string partner = string.Empty;//合作伙伴ID
            string key = string.Empty;//校验码
            #region 
            try
            {
                // If several rows match, the last one read wins. If none match, partner and key
                // stay empty. A database error ends the request with "fail" before any other work.
                using (SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select pay_PrentID,pay_ZhangHao from MT_PayOnLine where pay_ID=3"))
                {
                    while (dr.Read())
                    {
                        partner = dr[0].ToString();
                        key = dr[1].ToString();
                    }
                }
            }
            catch
            {
                Response.Write("fail");
                return;
            }
            #endregion
            url += "&partner=" + partner + "&notify_id=" + Request.Form["notify_id"];
            // The timeout is 120000 ms, that is two minutes.
            string results = Get_Http(url, 120000);


            NameValueCollection coll;
            coll = Request.Form;
            // Holds every posted field name, including sign and sign_type, which the loop below
            // leaves out.
            String[] requestarr = coll.AllKeys;

            String[] Sortedstr = BubbleSort(requestarr);
            string prestr = string.Empty;
            for (int i = 0; i < Sortedstr.Length; i++)
            {
                // Fields with empty values and the two signature fields take no part in the signed
                // string. For example, posted b=2, a=1, sign=x give "a=1&b=2".
                if (Request.Form[Sortedstr[i]] != "" && Sortedstr[i] != "sign" && Sortedstr[i] != "sign_type")
                {
                    // The "&" separator is left off only after the key that sorts last in the
                    // array.
                    if (i == Sortedstr.Length - 1)
                    {
                        prestr = prestr + Sortedstr[i] + "=" + Request.Form[Sortedstr[i]];
                    }
                    else
                    {
                        prestr = prestr + Sortedstr[i] + "=" + Request.Form[Sortedstr[i]] + "&";
                    }
                }
            }
            // The key is appended with no separator, so the hash input is, for example, "a=1&b=2"
            // followed directly by the key.
            prestr = prestr + key;//加入Key值
            string mysign = GetMD5(prestr);

            // The order number may come from any request collection and is only ever passed as a
            // SQL parameter below.
            string out_trade_no = Util.ClearUnSafeString(Request["out_trade_no"]);

            string sign = Request.Form["sign"];

            // Both the remote notify check and the local signature must agree. The string
            // comparison is case-sensitive, so the posted sign must be lowercase hex like GetMD5's
            // output.
            if (mysign == sign && results == "true")
            {
                // Any other trade status still answers "success" below but leaves the order
                // unchanged.
                if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS" || Request.Form["trade_status"] == "TRADE_FINISHED" || Request.Form["trade_status"] == "TRADE_SUCCESS")
                {
                    #region 成功付款，发送邮箱
                    string USER_Email_Mail = string.Empty;
                    string USER_Email_SMTP = string.Empty;
                    string USER_Email_SEND = string.Empty;
                    string USER_Email_KEY = string.Empty;
                    #region 查询用户的邮箱
                    try
                    {
                        // Lookup failures are swallowed, which leaves USER_Email_Mail empty so no
                        // mail is sent.
                        using (SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "select u_Email from MT_User where u_ID=(select cart_UID from MT_Cart where cart_OrderNo=@OrderNo)", new SqlParameter("@OrderNo", out_trade_no ?? string.Empty)))
                        {
                            while (dr.Read())
                            {
                                USER_Email_Mail = dr[0].ToString();
                            }
                        }
                    }
                    catch { }
                    #endregion
                    #region 查询系统的邮箱
                    try
                    {
                        using (SqlDataReader dr = SqlHelper.ExecuteReader(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text,
                            "select  top 1 emailsmtp,emailpwd,webAdminEmail  from MT_Config"))
                        {
                            while (dr.Read())
                            {
                                // The column order in the select is emailsmtp, emailpwd,
                                // webAdminEmail, which is why index 2 is the sender and 0 the SMTP
                                // host.
                                USER_Email_SEND = dr[2].ToString();
                                USER_Email_SMTP = dr[0].ToString();
                                USER_Email_KEY = dr[1].ToString();
                            }
                        }
                    }
                    catch { }
                    #endregion
                    #region 修改订单的状态，付款
                    string TJGH = "update MT_Cart set cart_IsPay=1 where cart_OrderNo=@OrderNo and isfa=0";
                    // Only rows with isfa=0 change. A repeated notification for the same order
                    // sets cart_IsPay=1 again and leaves the same state. An exception here is not
                    // caught, so the page never writes "success".
                    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, TJGH, new SqlParameter("@OrderNo", out_trade_no ?? string.Empty));
                    #endregion
                    // Config ID 1 supplies the site name, site URL and company name used in the
                    // message body.
                    DalvoDor.Model.Config Cfg = new DalvoDor.BLL.Config().GetConfig(1);
                    #region 发送邮箱
                    if (!string.IsNullOrEmpty(USER_Email_Mail) && !string.IsNullOrEmpty(USER_Email_SEND) && !string.IsNullOrEmpty(USER_Email_SMTP) && !string.IsNullOrEmpty(USER_Email_KEY))
                    {
                        string USER_Email_N = string.Empty;
                        #region 处理去掉后边的@
                        try
                        {
                            // Keeps the part of the sender address before "@", so "shop@mail"
                            // gives "shop". With no "@", IndexOf returns -1, Substring throws, and
                            // USER_Email_N stays empty.
                            int sn = USER_Email_SEND.IndexOf("@");
                            USER_Email_N = USER_Email_SEND.Substring(0, sn);
                        }
                        catch { }
                        #endregion
                        string SendSubject = "恭喜您！使用支付宝购物在线支付成功！";
                        string SendContent = "<style type='text/css'>td{font-size:14px}</style><table border='0' cellpadding='2' cellspacing='2' align='cener' width='98%' style='border:solid 1px #D4DEE6'><tr><td height='30'><font style='font-size:16px'>支付宝在线支付成功通知</font></td></tr><tr><td height='40' align='left' style='padding-left:40px'>您好！您在<font color='red'>" + Cfg.WebName + "</font>的购物订单：<font color='red'>" + out_trade_no + "</font>在线支付成功！谢谢您在" + Cfg.WebUrl + "购物！</td></tr><tr><td height='25'>您可以登录<a href='" + Cfg.WebUrl + "' target='_blank'>" + Cfg.WebName + "</a>继续购物，享受我们的优惠......,或进行订单查询,或进入会员管理中心进行订单管理查询。</td></tr><tr><td height='40'></td></tr><tr><td height='30'  style='padding-right:40px' align='right'>" + Cfg.CompanyName + "</td></tr><tr><td height='30'  style='padding-right:40px' align='right'>" + System.DateTime.Now.ToString() + "</td></tr></table> ";
                        SendEmail.Send(USER_Email_SEND, USER_Email_N, USER_Email_KEY, USER_Email_SMTP, USER_Email_Mail, SendSubject, SendContent);
                    }
                    #endregion
                    #endregion
                }
                // Written whenever verification passed, even if the status was not a paid one or
                // no mail was sent.
                Response.Write("success");  //请不要修改或删除
            }
            else//验证失败
            {
                Response.Write("fail");
            }
            #endregion
        }
    }
}
#endregion
