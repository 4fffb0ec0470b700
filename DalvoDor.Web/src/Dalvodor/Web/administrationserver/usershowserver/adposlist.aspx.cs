/*
 * Declares an AdminAuthentication list page: a Repeater and a message label inside UpdatePanel1,
 * plus a pager string. Startup runs once in the static constructor.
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
namespace Dalvodor.Web.administrationserver.usershowserver
{
    public partial class adposlist : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// UpdatePanel1 and UpdateProgress1 can only send partial postbacks when this ScriptManager
        /// is present.
        /// </summary>
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label msg;
        protected Repeater msglist;
        protected UpdateProgress UpdateProgress1;
        public string pagertext = string.Empty;

        static adposlist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
