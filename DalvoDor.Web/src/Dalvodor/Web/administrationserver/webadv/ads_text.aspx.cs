/*
 * Declares an AdminAuthentication list page with a Repeater, two link buttons and two public
 * strings, pagertext and isshowstyle, that start empty rather than null. Each control field is
 * bound to the markup element with the same ID, and Startup runs once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
using Newtonsoft.Json;
namespace Dalvodor.Web.administrationserver.webadv
{
    public partial class ads_text : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        protected LinkButton ceatejsbtn;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;

        static ads_text()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
