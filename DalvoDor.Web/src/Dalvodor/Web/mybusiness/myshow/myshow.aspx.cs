/*
 * Holds the controls of a page deriving directly from System.Web.UI.Page: myhead, myleft, a count
 * label, a Repeater of rows, and a pagertext string that starts empty.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Data;
using Dalvodor.Web.mybusiness.mycontrol;
using Dalvodor.Web.payservice.pay;

namespace Dalvodor.Web.mybusiness.myshow
{
    public class myshow : System.Web.UI.Page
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
