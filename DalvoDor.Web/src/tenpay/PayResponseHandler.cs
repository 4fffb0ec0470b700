using System;
using System.Collections.Generic;
using System.Web;

namespace tenpay
{
    /// <summary>
    /// tenpay's answer to a payment request (tenpay/paynotify): its parameters, from the query string and the form,
    /// and the check of its sign with the merchant's key, made as PayRequestHandler signs, on the answer's fields.
    /// </summary>
    public class PayResponseHandler
    {
        private readonly HttpContext httpContext;
        private readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
        private string key = string.Empty;

        /// <summary>The fields the answer's sign covers, in order.</summary>
        private static readonly string[] SignedFields = { "cmdno", "pay_result", "date", "transaction_id", "sp_billno", "total_fee", "fee_type", "attach" };

        public PayResponseHandler(HttpContext httpContext)
        {
            this.httpContext = httpContext;
            foreach (string name in httpContext.Request.QueryString.AllKeys)
            {
                if (name != null)
                {
                    parameters[name] = httpContext.Request.QueryString[name];
                }
            }
            foreach (string name in httpContext.Request.Form.AllKeys)
            {
                if (name != null)
                {
                    parameters[name] = httpContext.Request.Form[name];
                }
            }
        }

        /// <summary>The merchant's key the answer's sign is checked with.</summary>
        public void setKey(string key)
        {
            this.key = key ?? string.Empty;
        }

        public string getParameter(string name)
        {
            string value;
            return parameters.TryGetValue(name, out value) && value != null ? value : string.Empty;
        }

        /// <summary>True when the answer's sign is the sign of its signed fields with the key.</summary>
        public bool isTenpaySign()
        {
            string sign = getParameter("sign");
            return sign.Length > 0 && string.Equals(PayRequestHandler.CreateSign(parameters, SignedFields, key), sign, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Answers tenpay with a page that sends the buyer on to url after two seconds.</summary>
        public void doShow(string url)
        {
            string attribute = HttpUtility.HtmlAttributeEncode(url);
            httpContext.Response.Write("<html><head><meta http-equiv=\"refresh\" content=\"2;url=" + attribute
                + "\"></head><body><a href=\"" + attribute + "\">" + HttpUtility.HtmlEncode(url) + "</a></body></html>");
        }
    }
}
