/*
 * Declares an HTTP handler with IsReusable false, so each request gets a new instance; the static
 * constructor runs InFNetAsiaECS.Startup once.
 */
using Dalvodor.Common;
using Dalvodor.Entity;
using Newtonsoft.Json;
using System.Web;
using System.Web.Services;
namespace Dalvodor.Web.httphandler.wenda
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_web_u_wenda_i : IHttpHandler
    {
        static dalvodor_web_u_wenda_i()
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
