/*
 * HTTP handler that writes WebUtility.GetImgagesNews output as plain text for the numeric ad id in
 * adid. It writes nothing of its own when adid is missing or does not convert to a number above
 * zero.
 */
using System.Web;
using System.Web.Services;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.Ad
{
    /// <summary>
    /// SlideAd 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class SlideAd : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // adid is converted twice, once for the check and once for the call.
            if (!string.IsNullOrEmpty(context.Request["adid"]) && Util.GetStringToInt32(context.Request["adid"]) > 0)
            {
                context.Response.Write(WebUtility.GetImgagesNews(Util.GetStringToInt32(context.Request["adid"])));
            }
            context.Response.Write("");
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
