/*
 * Holds the controls of an admin list page: a Repeater of rows, a LinkButton named
 * createSecAreaList, a bulk-delete LinkButton, and two public strings.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.AnalysisTemplate;
using AlroDor.Data.Extensions;
using AlroDor.DalvodorComm;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.area
{
    public class areas : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlForm form1;
        protected LinkButton createSecAreaList;
        protected Label msg;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        /// <summary>
        /// Both public strings start empty, so anything that reads them before they are set gets
        /// empty text, not null.
        /// </summary>
        public string isshowstyle = string.Empty;
        public string pagertext = string.Empty;
    }
}
