/*
 * Holds the controls of an admin list page. It has a flag DropDownList, keyword and user-name
 * boxes, a search button, a Repeater of rows, and LinkButtons for bulk delete and pass.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;

namespace Dalvodor.Web.administrationserver.comjob
{
    public class comjobs : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label getcount;
        protected DropDownList isflag;
        protected TextBox searchkey;
        protected TextBox searchuname;
        protected Button searchbtn;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        protected LinkButton passsbtn;
        /// <summary>
        /// pagertext and isshowstyle start as empty strings, never null.
        /// </summary>
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
