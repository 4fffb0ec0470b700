/*
 * Declares an HTTP handler that is never pooled, because IsReusable returns false; its static
 * constructor runs InFNetAsiaECS.Startup once before first use.
 */
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Data;
using Newtonsoft.Json;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
namespace Dalvodor.Web.httphandler.offer
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_procategory: IHttpHandler
    {
        static dalvodor_procategory()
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
