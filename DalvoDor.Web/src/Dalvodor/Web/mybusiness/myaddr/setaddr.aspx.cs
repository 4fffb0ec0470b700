/*
 * Declares a page that derives from Page rather than MemberAuthentication, with the myhead and
 * myleft user controls, realname, useraddr, userpost, usertel and mobile text boxes, and a submit
 * button. Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
namespace Dalvodor.Web.mybusiness.myaddr
{
    public partial class setaddr : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected TextBox realname;
        protected TextBox useraddr;
        protected TextBox userpost;
        protected TextBox usertel;
        protected TextBox mobile;
        protected Button actionbtn;

        static setaddr()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
