/*
 * Holds the controls of an admin page for user messages. It has an isback DropDownList, keyword
 * and user-name boxes, a search button, a Repeater, and a bulk-delete LinkButton. pagertext and
 * isshowstyle start empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.AnalysisTemplate;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.msg.usermsg
{
    public class usermsgs : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected DropDownList isback;
        protected TextBox searchkey;
        protected TextBox uname;
        protected Button searchbtn;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
