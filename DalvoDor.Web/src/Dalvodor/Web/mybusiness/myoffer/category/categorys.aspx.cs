/*
 * Declares a MemberAuthentication list page with the myhead and myleft user controls, a count
 * label, a Repeater and pagertext, which starts empty rather than null. The static constructor
 * calls InFNetAsiaECS.Startup once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;


namespace Dalvodor.Web.mybusiness.myoffer.category
{
    public partial class categorys : MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected Label getcount;
        protected Repeater msglist;

        public string pagertext = string.Empty;

        static categorys()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
