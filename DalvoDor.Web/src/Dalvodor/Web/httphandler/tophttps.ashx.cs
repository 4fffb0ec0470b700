/*
 * Returns an HTML fragment of account links. Visitors get login and registration links, and
 * members with both the username and userid cookies set get member-center and logout links. When
 * the url value is present, it is URL-encoded and passed to the login page as its url parameter.
 */
using System;
using System.Web;
using System.Web.Services;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// tophttps 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class tophttps : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write(getloginlinks(context.Request["url"]));
        }

        /// <summary>
        /// 登录、注册或会员中心的链接
        /// </summary>
        public string getloginlinks(string urls)
        {
            string returnurls = string.Empty;

            if (!string.IsNullOrEmpty(urls))
            {
                // For example, "/a?b=1" becomes "?url=%2fa%3fb%3d1", so its own '?' and '=' stay
                // inside the parameter.
                returnurls="?url="+HttpUtility.UrlEncode(urls);
            }

            string htmlcodes = "请<a href=\"/login/Login.html"+returnurls+"\">[登录]</a>，新用户？<a target='_blank' href=\"/login/Reg.html\">[免费注册]</a>";
            try
            {
                // Both cookies must be non-empty here to count as logged in.
                if (!string.IsNullOrEmpty(Util.GetCookie("username")) && !string.IsNullOrEmpty(Util.GetCookie("userid")))
                {
                    htmlcodes = " ！进入<a  href=\"/User/Index.aspx\" style='color:red'>会员中心</a>&nbsp;&nbsp;<a href=\"/User/Index.aspx?Exit=1\">[退出]</a>";
                }
            }
            catch
            {
                // If reading the cookies throws, the visitor links are returned, still carrying
                // the encoded url.
                htmlcodes = "请<a href=\"/login/Login.html"+returnurls+"\">[登录]</a>，新用户？<a target='_blank' href=\"/login/Reg.html\">[免费注册]</a>";
            }

            return htmlcodes;
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
