/*
 * Page class with a Repeater, two labels, a hidden value and a public pager string, calling
 * InFNetAsiaECS.Startup once before first use.
 */
namespace Dalvodor.Web.mybusiness.mysale
{
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Its base is Page, not MemberAuthentication.
    /// </summary>
    public class salelist : Page
    {
        protected Label cashno;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label getcount;
        public string pagertext = string.Empty;
        protected HiddenField pageval;
        protected Repeater msglist;

        static salelist()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
