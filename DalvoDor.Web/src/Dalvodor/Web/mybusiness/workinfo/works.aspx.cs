/*
 * Member list page class with a Repeater, a count label, a public pager string and the shared
 * myhead and myleft controls, calling InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.workinfo
{
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.Parameter;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class works : MemberAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        /// <summary>
        /// Starts empty, so the page renders nothing for it until it is set.
        /// </summary>
        public string pagertext = string.Empty;
        protected Repeater msglist;

        static works()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
