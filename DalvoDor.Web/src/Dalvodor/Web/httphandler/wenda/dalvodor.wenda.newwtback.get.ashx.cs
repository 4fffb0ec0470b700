/*
 * Declares an HTTP handler whose static constructor runs InFNetAsiaECS.Startup at most once per
 * application domain.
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
namespace Dalvodor.Web.httphandler.wenda
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_newwtback_get : IHttpHandler
    {
        static dalvodor_newwtback_get()
        {
            InFNetAsiaECS.Startup();
        }

        public bool IsReusable
        {
            // Returning false means ASP.NET creates a fresh handler for each request instead of
            // keeping one in a pool.
            get
            {
                return false;
            }
        }
    }
}
