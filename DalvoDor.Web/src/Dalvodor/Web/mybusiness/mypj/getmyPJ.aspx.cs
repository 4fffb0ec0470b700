/*
 * Holds the controls of a member page with a total count label, three more count labels, a
 * Repeater of rows, and two public strings that start empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.mypj
{
    public class getmypj : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label getcount;
        /// <summary>
        /// getinfopjcount, gettocompjcount and gettopropjcount are three separate labels beside the
        /// overall getcount.
        /// </summary>
        protected Label getinfopjcount;
        protected Label gettocompjcount;
        protected Label gettopropjcount;
        protected Repeater msglist;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
