/*
 * Declares an HTTP handler whose static constructor runs InFNetAsiaECS.Startup at most once,
 * before the type is first used.
 */
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Web;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
using Newtonsoft.Json;
namespace Dalvodor.Web.httphandler
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_get_w_u_login_info : IHttpHandler
    {
        static dalvodor_get_w_u_login_info()
        {
            InFNetAsiaECS.Startup();
        }

        public bool IsReusable
        {
            get
            {
                // With false, ASP.NET does not pool this instance; each request is served by a new
                // handler object.
                return false;
            }
        }
    }
}
