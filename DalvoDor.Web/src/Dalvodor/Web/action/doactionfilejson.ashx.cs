/*
 * Declares the per-request state of an HTTP handler: the HttpContext, a save path and a URL prefix
 * that are both /ulfile/image/, an allowed-extension list and a size limit of 1000000. IsReusable
 * returns false, so ASP.NET never hands these fields to a second request.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
using Newtonsoft.Json;
namespace Dalvodor.Web.action
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class doactionfilejson : IHttpHandler
    {
        private HttpContext context;
        public bool IsReusable
        {
            get
            {
                return false;
            }

        }

        private string savePath = "/ulfile/image/";
        private string saveUrl = "/ulfile/image/";
        /// <summary>
        /// Comma-separated and lower case, with no leading dots on the five extensions.
        /// </summary>
        private string fileTypes = "gif,jpg,jpeg,png,bmp";
        private int maxSize = 1000000;

        static doactionfilejson()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
