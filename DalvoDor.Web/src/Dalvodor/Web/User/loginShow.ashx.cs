/*
 * Answers a plain-text "1" when the request carries a non-empty userid cookie and "0" otherwise,
 * so client script can ask for the login state without rendering a page.
 */
using System.Web;

using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User
{
    /// <summary>
    /// 返回当前用户的登录状态
    /// </summary>

    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    public class loginShow : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write(checkShowType());
        }

        //检测用户是否已登录
        public string checkShowType()
        {
            string returnVal = "0";
            // Only whether the cookie is empty decides the answer; its value is not parsed or
            // looked up.
            if (!string.IsNullOrEmpty(Util.GetCookie("userid")))
            {
                returnVal = "1";
            }

            return returnVal;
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
