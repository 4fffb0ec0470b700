using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace tenpay
{
    /// <summary>
    /// Builds the signed request that sends the buyer to tenpay's payment gateway (tenpay/md5_pay). The sign is the
    /// upper-case MD5 (MD5Util, GB2312) of the gateway's fixed fields in their fixed order, as name=value&amp;, followed
    /// by "key=" and the merchant's key; PayResponseHandler checks tenpay's answer the same way, on the answer's fields.
    /// </summary>
    public class PayRequestHandler
    {
        /// <summary>tenpay's payment gateway</summary>
        private const string Gateway = "https://www.tenpay.com/cgi-bin/v1.0/pay_gate.cgi";

        /// <summary>The charset of the sign's text and of the request's parameters.</summary>
        private const string Charset = "GB2312";

        /// <summary>The fields the request's sign covers, in order; spbill_create_ip follows when it is not empty.</summary>
        private static readonly string[] SignedFields = { "cmdno", "date", "bargainor_id", "transaction_id", "sp_billno", "total_fee", "fee_type", "return_url", "attach" };

        private readonly HttpContext httpContext;
        private readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
        private string key = string.Empty;

        public PayRequestHandler(HttpContext httpContext)
        {
            this.httpContext = httpContext;
        }

        /// <summary>The merchant's key the request is signed with.</summary>
        public void setKey(string key)
        {
            this.key = key ?? string.Empty;
        }

        /// <summary>Sets the parameters every request has: the command (1: pay), today's date, the fee type
        /// (1: RMB), the bank (0: chosen at tenpay) and the buyer's address.</summary>
        public void init()
        {
            parameters.Clear();
            setParameter("cmdno", "1");
            setParameter("date", DateTime.Now.ToString("yyyyMMdd"));
            setParameter("fee_type", "1");
            setParameter("bank_type", "0");
            setParameter("spbill_create_ip", httpContext.Request.UserHostAddress);
        }

        public void setParameter(string name, string value)
        {
            parameters[name] = value ?? string.Empty;
        }

        public string getParameter(string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>The gateway's address with the parameters and their sign.</summary>
        public string getRequestURL()
        {
            parameters.Remove("sign");
            List<string> fields = new List<string>(SignedFields);
            if (getParameter("spbill_create_ip").Length > 0)
            {
                fields.Add("spbill_create_ip");
            }
            setParameter("sign", CreateSign(parameters, fields, key));
            Encoding encoding = Encoding.GetEncoding(Charset);
            StringBuilder url = new StringBuilder(Gateway + "?");
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (!string.IsNullOrEmpty(parameter.Value))
                {
                    url.Append(parameter.Key + "=" + HttpUtility.UrlEncode(parameter.Value, encoding) + "&");
                }
            }
            return url.ToString().TrimEnd('&');
        }

        /// <summary>The sign of the given fields of the parameters, in the given order, with the key.</summary>
        internal static string CreateSign(IDictionary<string, string> parameters, IEnumerable<string> fields, string key)
        {
            StringBuilder text = new StringBuilder();
            foreach (string name in fields)
            {
                string value;
                parameters.TryGetValue(name, out value);
                text.Append(name + "=" + value + "&");
            }
            text.Append("key=" + key);
            return MD5Util.GetMD5(text.ToString(), Charset);
        }
    }
}
