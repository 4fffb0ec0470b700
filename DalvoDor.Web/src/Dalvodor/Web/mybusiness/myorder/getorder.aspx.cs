/*
 * Member page class with many text boxes, a drop-down, several total labels, a hidden value, a
 * button, a Repeater and the shared myhead and myleft controls, plus a one-time
 * InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.mybusiness.myorder
{
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class getorder : MemberAuthentication
    {
        protected TextBox buyer;
        protected Label canceltotal;
        protected DropDownList flag;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        public string pagertext = string.Empty;
        protected Label ungettotal;
        protected Label overtotal;
        protected Label unpaytotal;
        protected Label waitsendtotal;
        protected TextBox logicoms;
        protected TextBox orderno;
        protected TextBox sendgono;
        protected TextBox sendorderno;
        protected TextBox proname;
        /// <summary>
        /// Carries a string across postbacks and is empty until set; because it passes through the
        /// client, the browser can change it.
        /// </summary>
        protected HiddenField pageval;
        protected Button setbtn;
        /// <summary>
        /// TextBox.Text is a plain string, so dates typed here have to be parsed and may not be
        /// well formed.
        /// </summary>
        protected TextBox startdate;
        protected TextBox enddate;
        protected Repeater msglist;

        static getorder()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
