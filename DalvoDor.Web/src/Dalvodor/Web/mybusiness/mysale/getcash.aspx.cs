/*
 * Declares a page that derives from Page rather than MemberAuthentication: the myhead and myleft
 * user controls, getcount and cashmoeny labels, a banklist Repeater, four text boxes and the
 * usercashbtn button. Each field binds to its markup control, and Startup runs once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.mysale
{
    public partial class getcash : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected Label getcount;
        protected Label cashmoeny;
        protected Repeater banklist;
        protected TextBox getbankname;
        protected TextBox getcardno;
        protected TextBox getusername;
        protected TextBox getbankaddr;
        protected Button usercashbtn;

        static getcash()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
