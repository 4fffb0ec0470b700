/*
 * Declares an HTTP handler that ASP.NET never pools, because IsReusable returns false. Its static
 * constructor runs InFNetAsiaECS.Startup at most once, before the type is first used.
 */
using Dalvodor.Common;
using Dalvodor.Data;
using Dalvodor.Entity;
using Newtonsoft.Json;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
namespace Dalvodor.Web.action
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class go : IHttpHandler
    {
        static go()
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
