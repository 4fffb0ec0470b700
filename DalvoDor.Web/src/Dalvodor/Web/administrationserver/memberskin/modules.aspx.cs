/*
 * Admin page class holding a Repeater, a message label and two public strings, with a static
 * constructor that calls InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.administrationserver.memberskin
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class modules : AdminAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label msg;
        /// <summary>
        /// Public so page expressions can read them; both start empty, so rendering them before any
        /// assignment writes nothing.
        /// </summary>
        public string pageStr = string.Empty;
        public string templatedir = string.Empty;
        protected Repeater msglist;

        static modules()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
