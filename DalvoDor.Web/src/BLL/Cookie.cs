/*
 * Logs a member out by replacing the userid and username cookies on the current response with
 * empty, already expired copies.
 */
using System;
using System.Web;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 登录 Cookie 的清除
    /// </summary>
    public class Cookie
    {
        /// <summary>
        /// 清除登录 Cookie。type 0：会员（userid、username），即会员退出登录
        /// </summary>
        public static void delCookie(int type)
        {
            if (type == 0)
            {
                Clear("userid");
                Clear("username");
            }
        }

        private static void Clear(string name)
        {
            HttpCookie cookie = new HttpCookie(name, string.Empty);
            cookie.Path = "/";
            // An expiry a day in the past makes the browser drop the cookie held under path "/".
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
    }
}
