/*
 * Declares a MemberAuthentication list page with the myhead and myleft user controls, a count
 * label, a Repeater, a link button and two strings, pagertext and isshowstyle, that start empty.
 * Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
namespace Dalvodor.Web.mybusiness.myzhao
{
    public partial class infolist : MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected Label getcount;
        protected Repeater msglist;
        protected LinkButton delsbtn;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;

        static infolist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
