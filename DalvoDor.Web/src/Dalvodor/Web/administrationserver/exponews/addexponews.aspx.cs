/*
 * Code-behind for an admin form page: it declares the page's controls as fields and calls
 * InFNetAsiaECS.Startup once, before the class is first used.
 */
namespace Dalvodor.Web.administrationserver.exponews
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class addexponews : AdminAuthentication
    {
        protected Button actionbtn;
        protected TextBox title;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected Label msg;
        protected Label result;
        protected DropDownList exponewsclass;
        protected RadioButtonList newstj;
        protected TextBox newsfrom;
        protected HtmlTextArea content;

        /// <summary>
        /// Runs at most once per application domain, before the first page instance is created. If
        /// Startup throws, every later use of this type in that domain fails with
        /// TypeInitializationException.
        /// </summary>
        static addexponews()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
