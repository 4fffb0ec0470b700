/*
 * Declares an HTTP handler that ASP.NET never pools, because IsReusable returns false. Its static
 * constructor calls InFNetAsiaECS.Startup at most once, before the type is first used.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Newtonsoft.Json;
namespace Dalvodor.Web.mybusiness.myoffer
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class getmyinfocancelpic : IHttpHandler
    {
        static getmyinfocancelpic()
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
