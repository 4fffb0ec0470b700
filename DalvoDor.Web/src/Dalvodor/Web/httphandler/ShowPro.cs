/*
 * HTTP handler that writes the text returned by UsuWebData.ECS_ShowPro as a plain-text response.
 */
using System.Web;
using System.Web.Services;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// Summary description for ShowPro
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ShowPro : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // All five arguments are fixed, so every request makes the same call.
            context.Response.Write(UsuWebData.ECS_ShowPro(1,8,15,50,50));
        }
        public bool IsReusable
        {
            // Returning false makes ASP.NET create a new handler instance for each request.
            get { return false; }
        }
    }
}
