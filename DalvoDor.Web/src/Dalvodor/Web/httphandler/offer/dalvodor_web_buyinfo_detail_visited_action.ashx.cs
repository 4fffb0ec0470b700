/*
 * Declares an HTTP handler that ASP.NET does not reuse across requests. Its static constructor
 * calls InFNetAsiaECS.Startup at most once, before the type is first touched.
 */
using System.Web;
using System.Web.Services;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Data;
using System.Web.SessionState;
using Newtonsoft.Json;
namespace Dalvodor.Web.httphandler.offer
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]    
    public partial class dalvodor_web_buyinfo_detail_visited_action : IHttpHandler
    {
        static dalvodor_web_buyinfo_detail_visited_action()
        {
            InFNetAsiaECS.Startup();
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
