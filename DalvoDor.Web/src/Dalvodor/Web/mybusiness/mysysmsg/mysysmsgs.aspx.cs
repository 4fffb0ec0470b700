/*
 * Member list page class with a Repeater, a count label, a delete link button, two public strings
 * and the shared myhead and myleft controls, calling InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.mysysmsg
{
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class mysysmsgs : MemberAuthentication
    {
        protected LinkButton delsbtn;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        /// <summary>
        /// Both start empty, so the page renders no text for them until they are set.
        /// </summary>
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
        protected Repeater msglist;

        static mysysmsgs()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
