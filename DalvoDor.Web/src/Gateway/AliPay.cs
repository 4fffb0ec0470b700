/*
 * Builds the full request address for the Alipay gateway from its arguments. Every non-empty
 * argument except gateway, key and sign_type goes into a name-sorted map. The map is joined once
 * as raw text for signing and once URL-encoded for the address, and the MD5 of the raw text plus
 * the key is appended as sign. GetMD5 hashes in the same charset.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Gateway
{
    /// <summary>
    /// Builds the signed request to the Alipay gateway (trade_create_by_buyer), as Alipays/StandardPay sends the buyer.
    /// </summary>
    public class AliPay
    {
        /// <summary>
        /// The gateway's address with the request's parameters, its sign and sign type. The sign is the lower-case hex
        /// MD5 (in the charset _input_charset) of the non-empty parameters sorted by name, as name=value joined by
        /// '&amp;', followed by the key: as Alipays/Alipay_Notify and Alipay_Return check Alipay's answers.
        /// </summary>
        public string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no,
            string subject, string body, string total_fee, string fee_desc, string show_url, string seller_email,
            string key, string return_url, string _input_charset, string notify_url, string method,
            string extra_common_param, string buyer_alias, string logistics_type, string logistics_fee,
            string logistics_payment, string payment_type)
        {
            // Ordinal order compares character codes, so "_input_charset" (underscore 0x5F) sorts
            // before "body" and every other lower-case name.
            SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
            parameters["service"] = service;
            parameters["partner"] = partner;
            parameters["out_trade_no"] = out_trade_no;
            parameters["subject"] = subject;
            parameters["body"] = body;
            parameters["total_fee"] = total_fee;
            parameters["fee_desc"] = fee_desc;
            parameters["show_url"] = show_url;
            parameters["seller_email"] = seller_email;
            parameters["return_url"] = return_url;
            parameters["_input_charset"] = _input_charset;
            parameters["notify_url"] = notify_url;
            parameters["method"] = method;
            parameters["extra_common_param"] = extra_common_param;
            parameters["buyer_alias"] = buyer_alias;
            parameters["logistics_type"] = logistics_type;
            parameters["logistics_fee"] = logistics_fee;
            parameters["logistics_payment"] = logistics_payment;
            parameters["payment_type"] = payment_type;

            // An unknown or null charset name makes GetEncoding throw before anything is built.
            Encoding encoding = Encoding.GetEncoding(_input_charset);
            StringBuilder signText = new StringBuilder();
            StringBuilder url = new StringBuilder(gateway);
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                // Null and empty values are left out of both the signed text and the address.
                if (string.IsNullOrEmpty(parameter.Value))
                {
                    continue;
                }
                // The first kept parameter gets no '&', so gateway must already end where
                // parameters begin, e.g. with "?".
                if (signText.Length > 0)
                {
                    signText.Append("&");
                    url.Append("&");
                }
                signText.Append(parameter.Key + "=" + parameter.Value);
                url.Append(parameter.Key + "=" + HttpUtility.UrlEncode(parameter.Value, encoding));
            }
            // The key follows the last pair with no separator, e.g. "body=b&service=s" plus key K
            // gives "body=b&service=sK"; sign_type is not signed.
            signText.Append(key);
            url.Append("&sign=" + GetMD5(signText.ToString(), encoding) + "&sign_type=" + sign_type);
            return url.ToString();
        }

        private static string GetMD5(string text, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder(32);
                foreach (byte b in md5.ComputeHash(encoding.GetBytes(text)))
                {
                    // Two lower-case hex digits per byte give the 32-character digest.
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
