/*
 * Logs the user out: cookie 0 is deleted through Cookie.delCookie, then the browser is sent to the
 * login page with the current raw URL as its url parameter.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using DalvoDor.BLL;
namespace DalvoDor.Web.User
{
    /// <summary>
    /// Login 退出系统
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Exit : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            Cookie.delCookie(0);
            // Redirect with one argument ends the response, so nothing after this line runs for
            // the request.
            context.Response.Redirect("/login/Login.html?url=" + HttpContext.Current.Request.RawUrl.ToString());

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
