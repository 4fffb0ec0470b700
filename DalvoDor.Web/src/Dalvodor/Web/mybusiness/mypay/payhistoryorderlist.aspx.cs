/*
 * Declares a page that derives from Page directly rather than from MemberAuthentication, holding
 * the myhead and myleft user controls, a count label, a Repeater and two strings that start empty.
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


namespace Dalvodor.Web.mybusiness.mypay
{
    public partial class payhistoryorderlist : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected Label getcount;
        protected Repeater msglist;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;

        static payhistoryorderlist()
        {
            InFNetAsiaECS.Startup();
        }

    }
}
