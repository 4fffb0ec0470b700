/*
 * Holds the controls of an admin page for system messages. The class is named msglist, but its
 * Repeater field is sysmsglist, so code in this class must use sysmsglist for the list.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.msg.sysmsg
{
    public class msglist : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected Repeater sysmsglist;
        protected LinkButton delsbtn;
        protected LinkButton clearbtn;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
