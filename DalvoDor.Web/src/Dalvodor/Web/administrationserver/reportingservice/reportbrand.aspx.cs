/*
 * Declares an AdminAuthentication report page with a getcountsel drop-down, a button, a Repeater
 * and a pager string. Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.reportingservice
{
    public partial class reportbrand : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList getcountsel;
        protected Button userregreportbtn;
        protected Repeater msglist;
        /// <summary>
        /// Both are created with each page instance, and ASP.NET builds a new page per request, so
        /// they start empty on every request.
        /// </summary>
        public ArrayList arr = new ArrayList();
        public StringBuilder sb = new StringBuilder();
        public string pagertext = string.Empty;

        static reportbrand()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
