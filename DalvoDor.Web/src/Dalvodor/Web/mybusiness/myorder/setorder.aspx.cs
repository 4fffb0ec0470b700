/*
 * Holds the controls of a member order list. It has three total labels, date and flag
 * DropDownLists, order number, product and shop-user search boxes, a set button, a Repeater of
 * rows, and a pageval HiddenField.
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

namespace Dalvodor.Web.mybusiness.myorder
{
    public class setorder : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label getingtotal;
        protected Label overtotal;
        protected Label canceltotal;
        protected DropDownList orderdate;
        protected DropDownList flag;
        protected TextBox orderno;
        protected TextBox proname;
        protected TextBox shopuname;
        protected Button setbtn;
        protected Label getcount;
        protected Repeater msglist;
        /// <summary>
        /// pageval is a HiddenField, so a page value stored in it on one request comes back with
        /// the next postback.
        /// </summary>
        protected HiddenField pageval;
        public string pagertext = string.Empty;
    }
}
