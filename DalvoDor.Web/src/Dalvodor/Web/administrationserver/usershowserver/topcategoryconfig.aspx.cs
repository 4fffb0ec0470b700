/*
 * Admin settings form class with two text inputs, a submit button and status controls, calling
 * InFNetAsiaECS.Startup once per application domain.
 */
namespace Dalvodor.Web.administrationserver.usershowserver
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class topcategoryconfig : AdminAuthentication
    {
        protected Button actionbtn;
        /// <summary>
        /// TextBox.Text is always a string, so any numeric use of these values needs parsing first.
        /// </summary>
        protected TextBox deftopmaxnum;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected Label msg;
        protected TextBox deftopprice;

        static topcategoryconfig()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
