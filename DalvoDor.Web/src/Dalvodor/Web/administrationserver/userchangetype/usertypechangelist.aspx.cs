/*
 * Admin list page class with a search box, a drop-down, a delete link button and a Repeater, plus
 * two public strings and a one-time InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.administrationserver.userchangetype
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class usertypechangelist : AdminAuthentication
    {
        protected Button searchbtn;
        protected LinkButton delsbtn;
        protected DropDownList flag;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected TextBox searchkey;
        /// <summary>
        /// Both start empty, so the page renders nothing for them until they are assigned.
        /// </summary>
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
        protected Repeater sysmsglist;

        static usertypechangelist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
