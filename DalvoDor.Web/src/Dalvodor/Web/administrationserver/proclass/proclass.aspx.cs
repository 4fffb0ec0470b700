/*
 * Declares the AdminAuthentication page class proclasss: a Repeater, two link buttons, attrname,
 * orderno and attrval text boxes, an HtmlInputButton and two labels. The static constructor calls
 * InFNetAsiaECS.Startup at most once.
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
namespace Dalvodor.Web.administrationserver.proclass
{
    public partial class proclasss : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label domsg;
        protected Label msg;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        protected LinkButton passsbtn;
        protected TextBox attrname;
        protected TextBox orderno;
        protected TextBox attrval;
        protected HtmlInputButton setattrbtn;
        /// <summary>
        /// Both strings start empty rather than null, so they render as nothing until assigned.
        /// </summary>
        public string isshowstyle = string.Empty;
        public string pagertext = string.Empty;

        static proclasss()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
