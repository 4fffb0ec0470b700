/*
 * Holds the controls of a page deriving directly from System.Web.UI.Page. It has date-range, order
 * number, product and buyer search boxes with a set button, labels for amounts and a rate, a
 * usercashbtn button, a Repeater of rows, and a pageval HiddenField.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;

namespace Dalvodor.Web.mybusiness.mysale
{
    public class mycashlist : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected TextBox startdate;
        protected TextBox enddate;
        protected TextBox orderno;
        protected TextBox proname;
        protected TextBox buyer;
        protected Button setbtn;
        /// <summary>
        /// Label1, cashmoeny, totalmoney and cashper are display-only Labels. Their text is set by
        /// server code and never typed by the user.
        /// </summary>
        protected Label Label1;
        protected Label cashmoeny;
        protected Label totalmoney;
        protected Label cashper;
        protected Button usercashbtn;
        protected Label getcount;
        protected Repeater msglist;
        /// <summary>
        /// pageval travels with each form post, so a page value set here survives the postback that
        /// usercashbtn or setbtn causes.
        /// </summary>
        protected HiddenField pageval;
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
    }
}
