/*
 * Holds the controls of a member page with a webskin label, a DataList of entries, an action
 * button with a loading element, and three HiddenFields: userskinval, skinlist and spanmin. Two
 * public strings start empty.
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

namespace Dalvodor.Web.mybusiness.myweb
{
    public class websolution : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label webskin;
        /// <summary>
        /// userskinval, skinlist and spanmin are HiddenFields, so values written to them, by the
        /// server or by browser script, are posted back with the action button's click.
        /// </summary>
        protected HiddenField userskinval;
        protected HiddenField skinlist;
        /// <summary>
        /// msglist is a DataList here, not a Repeater as on the other list pages.
        /// </summary>
        protected DataList msglist;
        protected Button actionbtn;
        protected HtmlGenericControl loading;
        protected HiddenField spanmin;
        public string pageStr = string.Empty;
        public string userNowWebSkin = string.Empty;
    }
}
