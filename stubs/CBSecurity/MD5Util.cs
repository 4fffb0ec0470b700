// A small working replacement for the chinabank security library (cn.com.chinabank.CBSecurity),
// which no package registry serves: the MD5 signing that chinabank/Send, chinabank/Receive and
// _99bill/receive call, as those callers use it.
using System;
using System.Security.Cryptography;
using System.Text;

namespace cn.com.chinabank.CBSecurity
{
    public class MD5Util
    {
        /// <summary>Upper-case hex MD5 of the text's bytes in the system's default encoding.</summary>
        public static string getMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        /// <summary>True when md5 is the MD5 of text, in either letter case.</summary>
        public static bool verifyMD5(string text, string md5)
        {
            return md5 != null && string.Equals(getMD5(text), md5.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
