/*
 * Declares an HTTP handler whose static constructor calls InFNetAsiaECS.Startup at most once.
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

namespace Dalvodor.Web.httphandler.offer
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_pro_info_stock_id : IHttpHandler
    {
        static dalvodor_pro_info_stock_id()
        {
            InFNetAsiaECS.Startup();
        }

        public bool IsReusable
        {
            get
            {
                // False keeps ASP.NET from reusing the instance, so any per-request state stays
                // with a single request.
                return false;
            }
        }        
    }
}
