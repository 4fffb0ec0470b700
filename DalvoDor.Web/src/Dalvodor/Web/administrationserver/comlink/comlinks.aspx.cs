/*
 * Holds the controls of an admin list page with keyword, link URL and user-name boxes, a search
 * button, a Repeater, and a bulk-delete LinkButton. The two public strings start empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.comlink
{
    public class comlinks : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected TextBox searchkey;
        protected TextBox linkurl;
        protected TextBox searchuname;
        protected Button searchbtn;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
