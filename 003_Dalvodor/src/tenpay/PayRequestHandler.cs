using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace tenpay
{
    /// <summary>
    /// Builds the signed request that sends the buyer to tenpay's payment gateway (tenpay/md5_pay). The sign is the
    /// upper-case MD5 (MD5Util, GB2312) of the non-empty parameters but sign, sorted by name, as name=value joined
    /// by '&amp;', followed by "&amp;key=" and the merchant's key; PayResponseHandler checks tenpay's answer the same way.
    /// </summary>
    public class PayRequestHandler
    {
        /// <summary>tenpay's payment gateway</summary>
        private const string Gateway = "https://www.tenpay.com/cgi-bin/v1.0/pay_gate.cgi";

        /// <summary>The charset of the sign's text and of the request's parameters.</summary>
        private const string Charset = "GB2312";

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
            setParameter("sign", CreateSign(parameters, key));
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

        /// <summary>The sign of the parameters (sorted by name) with the key.</summary>
        internal static string CreateSign(IDictionary<string, string> sortedParameters, string key)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in sortedParameters)
            {
                if (parameter.Key != "sign" && !string.IsNullOrEmpty(parameter.Value))
                {
                    text.Append(parameter.Key + "=" + parameter.Value + "&");
                }
            }
            text.Append("key=" + key);
            return MD5Util.GetMD5(text.ToString(), Charset);
        }
    }
}
