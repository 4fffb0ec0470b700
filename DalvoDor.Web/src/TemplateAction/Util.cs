using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using DalvoDor.Common;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The site's common helpers: numbers from text, unsafe characters, cookies, the cookie and file encryption, files.
    /// </summary>
    public class Util
    {
        /// <summary>The characters taken out of what users type, as the inside of a regular expression's [...] class.</summary>
        public static readonly string UnSafeSymbol = @"'""<>;%\\";

        private static readonly byte[] desKey = Encoding.ASCII.GetBytes("DalvoDor");

        public static int GetStringToInt32(string str)
        {
            int value;
            return int.TryParse(str, out value) ? value : 0;
        }

        public static decimal GetStringToDecimal(string str)
        {
            decimal value;
            return decimal.TryParse(str, out value) ? value : 0;
        }

        public static bool IsNumeric(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
        }

        public static string ClearUnSafeString(string str)
        {
            return ClearUnSafeString(str, "[" + UnSafeSymbol + "]");
        }

        /// <summary>The text without what pattern matches.</summary>
        public static string ClearUnSafeString(string str, string pattern)
        {
            return string.IsNullOrEmpty(str) ? string.Empty : Regex.Replace(str, pattern, string.Empty);
        }

        /// <summary>Makes the text box drop, when it loses the focus, what pattern matches.</summary>
        public static void TextBoxOnblurClear(TextBox box, string pattern)
        {
            box.Attributes["onblur"] = "this.value=this.value.replace(/" + pattern + "/g,'')";
        }

        /// <summary>The first length characters of the text.</summary>
        public static string GetSomeString(string str, int length)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            return str.Length > length ? str.Substring(0, length) : str;
        }

        /// <summary>The distinct items of a comma-separated list, in their first order.</summary>
        public static string GetNoRepeatString(string str)
        {
            List<string> items = new List<string>();
            foreach (string item in (str ?? string.Empty).Split(','))
            {
                if (item.Length > 0 && !items.Contains(item))
                {
                    items.Add(item);
                }
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>The characters of the two texts taken in turn.</summary>
        public static string GetStringMix(string first, string second)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Math.Max(first.Length, second.Length); i++)
            {
                if (i < first.Length)
                {
                    sb.Append(first[i]);
                }
                if (i < second.Length)
                {
                    sb.Append(second[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>The date (yyyy-MM-dd) followed by its day of the week.</summary>
        public static string GetDateDayWeekString(string date)
        {
            string[] days = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            return date + " " + days[(int)Convert.ToDateTime(date).DayOfWeek];
        }

        /// <summary>The values of the ticked items, each followed by a comma.</summary>
        public static string GetCheckBoxListVal(CheckBoxList list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListItem item in list.Items)
            {
                if (item.Selected)
                {
                    sb.Append(item.Value).Append(",");
                }
            }
            return sb.ToString();
        }

        /// <summary>The src of each img tag in the HTML, comma-separated.</summary>
        public static string GetImgSrcListByString(string html)
        {
            List<string> list = new List<string>();
            foreach (Match m in Regex.Matches(html ?? string.Empty, @"<img[^>]*?\ssrc\s*=\s*[""']?([^""'\s>]+)", RegexOptions.IgnoreCase))
            {
                list.Add(m.Groups[1].Value);
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>The roles of an administrator's group (MT_admin.CX_Diction).</summary>
        public static string GetAdminGroupRole(string adminId)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select CX_Diction from MT_admin where ID=@id",
                new System.Data.SqlClient.SqlParameter("@id", GetStringToInt32(adminId))));
        }

        #region cookies
        public static string GetCookie(string name)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
            return cookie == null ? string.Empty : cookie.Value;
        }

        public static string GetDecryptCookie(string name)
        {
            return GetDecryptString(HttpUtility.UrlDecode(GetCookie(name)));
        }

        /// <summary>Sets a cookie of the whole site for the browser's session.</summary>
        public static void SetULoginCookie(string name, string value)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Path = "/";
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        public static void SetCookie_expiresSeconds(string name, string value, int seconds)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Path = "/";
            cookie.Expires = DateTime.Now.AddSeconds(seconds);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        public static void ClearCookie(string name)
        {
            HttpCookie cookie = new HttpCookie(name, string.Empty);
            cookie.Path = "/";
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
        #endregion

        #region encryption
        /// <summary>The text's one-way key: the upper-case hex of its MD5.</summary>
        public static string GetStringEncrypt(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(str))).Replace("-", string.Empty);
            }
        }

        /// <summary>The text encrypted (DES), as hex, which GetDecryptString turns back; empty text stays empty
        /// (an emptied cart leaves an empty cookie, which the pages take as no cart).</summary>
        public static string GetEncryptString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            using (DES des = DES.Create())
            using (ICryptoTransform encryptor = des.CreateEncryptor(desKey, desKey))
            {
                byte[] plain = Encoding.UTF8.GetBytes(str ?? string.Empty);
                return BitConverter.ToString(encryptor.TransformFinalBlock(plain, 0, plain.Length)).Replace("-", string.Empty);
            }
        }

        /// <summary>The text that GetEncryptString gave this hex for; empty when it is not one of its results.</summary>
        public static string GetDecryptString(string str)
        {
            try
            {
                byte[] data = new byte[str.Length / 2];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
                }
                using (DES des = DES.Create())
                using (ICryptoTransform decryptor = des.CreateDecryptor(desKey, desKey))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region files
        public static string ReadFileText(string path)
        {
            return ReadFileText(path, Encoding.UTF8);
        }

        public static string ReadFileText(string path, Encoding encoding)
        {
            return File.Exists(path) ? File.ReadAllText(path, encoding) : string.Empty;
        }

        public static void WriteFileText(string path, string text, bool append)
        {
            FileAccessHelper.WriteTextFile(path, text, append, Encoding.UTF8);
        }

        /// <summary>Adds a line with the time to the log file.</summary>
        public static void WriteLog(string path, string text)
        {
            WriteFileText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine, true);
        }

        public static void DelFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>Deletes the files in the folder, when it exists (not its hidden .gitkeep-like placeholders).</summary>
        public static void DelFilesByDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    if (!Path.GetFileName(file).StartsWith("."))
                    {
                        File.Delete(file);
                    }
                }
            }
        }
        #endregion
    }
}
