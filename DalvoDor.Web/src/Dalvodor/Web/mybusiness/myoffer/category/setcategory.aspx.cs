/*
 * Holds the controls of a member page for one category entry. It has name and order-number
 * TextBoxes, a count label, a message label, and an action button with a loading element.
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

namespace Dalvodor.Web.mybusiness.myoffer.category
{
    public class setcategory : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label getcount;
        protected TextBox categoryname;
        /// <summary>
        /// orderno is a plain TextBox with no validator declared here, so its text reaches server
        /// code unchecked as a number.
        /// </summary>
        protected TextBox orderno;
        protected Label msg;
        protected Button actionbtn;
    }
}
