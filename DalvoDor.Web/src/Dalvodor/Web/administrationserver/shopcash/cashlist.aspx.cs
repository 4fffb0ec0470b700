/*
 * Declares an AdminAuthentication search page: startdate, enddate, orderno and shoper text boxes,
 * a flag drop-down, a search button, a Repeater, a link button and a count label. Startup runs
 * once in the static constructor.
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
namespace Dalvodor.Web.administrationserver.shopcash
{
    public partial class cashlist : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected TextBox startdate;
        protected TextBox enddate;
        protected TextBox orderno;
        protected TextBox shoper;
        protected DropDownList flag;
        protected Button searchbtn;
        protected Repeater msglist;
        protected LinkButton passsbtn;
        /// <summary>
        /// Its value comes back in every form post, so it persists across postbacks.
        /// </summary>
        protected HiddenField pageval;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;

        static cashlist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
