/*
 * HTTP handler that returns the signed-in member's name as plain text. The name is decrypted from
 * the "username" cookie, followed by a space, and only when both the "username" and "userid"
 * cookies are non-empty. A missing cookie or a decryption error gives an empty response.
 */
using System.Web;
using System.Web.Services;
using DalvoDor.TemplateAction;




namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// topName 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class topName : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            context.Response.Write(getusername());

        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        public string getusername()
        {
            string username = string.Empty;
            string uname = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(Util.GetCookie("username")) && !string.IsNullOrEmpty(Util.GetCookie("userid")))
                {

                    uname = Util.GetDecryptString(Util.GetCookie("username")) + " ";

                }
            }
            catch
            {
                uname = string.Empty;

            }

            return uname;
        }
        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
