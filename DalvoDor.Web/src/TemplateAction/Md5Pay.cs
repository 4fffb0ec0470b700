using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The tenpay payment result that comes back on the query string, checked against its MD5 sign.
    /// </summary>
    public class Md5Pay
    {
        /// <summary>返回码, 0 = 成功 (-1 when missing)</summary>
        public int Retcode { get; private set; }

        /// <summary>交易状态, 3 = 买家已付款</summary>
        public string Status { get; private set; }

        /// <summary>商户订单号 (MT_Cart.cart_OrderNo)</summary>
        public string Mch_vno { get; private set; }

        /// <summary>
        /// Reads the result from the query string; true when its sign is right. The sign is the upper-case MD5
        /// (tenpay.MD5Util, GB2312) of the non-empty parameters but sign, sorted by name, as name=value joined
        /// by '&amp;', followed by "&amp;key=" and the tenpay key (MT_PayOnLine.pay_ZhangHao, as md5_pay sends).
        /// </summary>
        public bool GetPayValueFromUrl(NameValueCollection querystring, ref string errmsg)
        {
            int retcode;
            Retcode = int.TryParse(querystring["retcode"], out retcode) ? retcode : -1;
            Status = querystring["status"];
            Mch_vno = querystring["mch_vno"];

            string sign = querystring["sign"];
            if (string.IsNullOrEmpty(sign))
            {
                errmsg = "没有签名";
                return false;
            }

            List<string> names = new List<string>();
            foreach (string name in querystring.AllKeys)
            {
                if (name != null && name != "sign" && !string.IsNullOrEmpty(querystring[name]))
                {
                    names.Add(name);
                }
            }
            names.Sort(string.CompareOrdinal);

            StringBuilder signText = new StringBuilder();
            foreach (string name in names)
            {
                signText.Append(name + "=" + querystring[name] + "&");
            }
            object key = SqlHelper.ExecuteScalar("select top 1 pay_ZhangHao from MT_PayOnLine where pay_Name=N'财付通'");
            signText.Append("key=" + (key == null ? string.Empty : key.ToString()));

            if (!string.Equals(global::tenpay.MD5Util.GetMD5(signText.ToString(), "GB2312"), sign, StringComparison.OrdinalIgnoreCase))
            {
                errmsg = "签名错误";
                return false;
            }
            return true;
        }
    }
}
