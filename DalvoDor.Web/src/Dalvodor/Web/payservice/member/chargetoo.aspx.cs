/*
 * Holds the controls of a page deriving directly from System.Web.UI.Page. It has two amount
 * labels, three HiddenFields that carry values through the postback, and an image button.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;

namespace Dalvodor.Web.payservice.member
{
    public class chargetoo : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected myhead myhead1;
        protected myleft myleft1;
        protected Label ChargeToAmount;
        protected Label ChargeToAmountBank;
        protected HiddenField chargetoomval;
        protected HiddenField chargetoobval;
        protected HiddenField chargetoouval;
        /// <summary>
        /// An ImageButton posts back like a Button, but its Click handler receives
        /// ImageClickEventArgs with the X and Y of the click.
        /// </summary>
        protected ImageButton gopaybtn;
    }
}
