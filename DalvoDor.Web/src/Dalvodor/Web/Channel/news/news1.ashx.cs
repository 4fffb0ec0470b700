/*
 * Plain-text HTTP handler that adds one to the hits column of the MT_Article row whose articleID
 * matches the id request value. It writes no response body.
 */
using System.Web;
using System.Web.Services;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.Channel.news
{
    /// <summary>
    /// news1 的摘要说明
    /// 更新新闻访问量
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class news1 : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            UpdateTimes(context.Request["id"]);
        }
        /// <summary>
        /// 更新文章访问量
        /// </summary>
        public void UpdateTimes(string _times)
        {
            // An empty or absent id skips the update.
            if (!string.IsNullOrEmpty(_times))
            {
                try
                {
                    // The id is converted with Util.GetStringToInt32 before it is joined into the
                    // SQL. Any exception from the update is swallowed, so the caller gets the same
                    // empty response whether or not the count changed.
                    SqlHelper.ExecuteNonQuery("update MT_Article set   hits=hits+1  where articleID=" + Util.GetStringToInt32(_times));
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
