/*
 * Declares an HTTP handler that ASP.NET builds afresh for each request, since IsReusable returns
 * false, and whose static constructor calls InFNetAsiaECS.Startup once before first use.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using Dalvodor.Common;
namespace Dalvodor.Web.httphandler
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodorwebrandomcode_web : IHttpHandler
    {
        static dalvodorwebrandomcode_web()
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
