/*
 * Holds the controls of a member page made up of myhead, myleft and a single HTML server element,
 * promsg, whose contents can be set from server code.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Web.payservice.member;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.myoffer
{
    public class myoffermsg : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected HtmlGenericControl promsg;
    }
}
