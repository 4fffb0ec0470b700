/*
 * Member page class holding a Repeater, two count labels, a public pager string and the shared
 * myhead and myleft user controls, with a one-time InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.mybusiness.askmsg
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class mymsgs : MemberAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected Label getmymsgcount;
        /// <summary>
        /// Typed as the user controls declared in the mycontrol namespace, so their members can be
        /// reached from this page's code.
        /// </summary>
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        public string pagertext = string.Empty;
        protected Repeater msglist;

        static mymsgs()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
