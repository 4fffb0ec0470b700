/*
 * Holds the controls of an admin page whose list area is a partial-update UpdatePanel with an
 * UpdateProgress indicator, a Repeater for rows, a message label and a pagertext string.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.about
{
    public class abouts : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// An UpdatePanel needs a ScriptManager on the page before it can do partial postbacks, so
        /// ScriptManager1 has to stay with UpdatePanel1.
        /// </summary>
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label msg;
        protected Repeater msglist;
        protected UpdateProgress UpdateProgress1;
        public string pagertext = string.Empty;
    }
}
