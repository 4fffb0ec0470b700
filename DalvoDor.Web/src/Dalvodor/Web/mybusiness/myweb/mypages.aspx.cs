/*
 * Holds the controls of a member page: myhead, myleft, a count label, a Repeater of rows, and a
 * pagertext string that starts empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.myweb
{
    public class mypages : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label getcount;
        protected Repeater msglist;
        public string pagertext = string.Empty;
    }
}
