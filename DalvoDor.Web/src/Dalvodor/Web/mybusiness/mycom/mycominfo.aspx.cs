/*
 * Holds the controls of a member page: the shared myhead and myleft user controls, a content text
 * area, an action button, a message label and a loading element.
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

namespace Dalvodor.Web.mybusiness.mycom
{
    public class mycominfo : Dalvodor.Identity.MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        /// <summary>
        /// HtmlTextArea exposes its text through Value. It is an HTML server control, not a
        /// WebControls TextBox.
        /// </summary>
        protected HtmlTextArea content;
        protected Label msg;
        protected Button actionbtn;
        protected HtmlGenericControl actionloading;
    }
}
