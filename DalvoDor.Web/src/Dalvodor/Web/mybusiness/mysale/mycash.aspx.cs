/*
 * Page class with a drop-down, two date text boxes, a button, a hidden field, a Repeater and the
 * shared myhead and myleft controls, calling InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.mysale
{
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Derives from Page directly, so no MemberAuthentication members apply to this page.
    /// </summary>
    public class mycash : Page
    {
        protected DropDownList flag;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        public string pagertext = string.Empty;
        protected HiddenField pagehi;
        protected Repeater msglist;
        protected TextBox startdate;
        protected Button setbtn;
        protected TextBox enddate;

        static mycash()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
