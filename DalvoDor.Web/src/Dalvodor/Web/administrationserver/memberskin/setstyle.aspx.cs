/*
 * Admin form page class declaring text inputs, a submit button, several labels and two
 * required-field validators, with a one-time call to InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.administrationserver.memberskin
{
    using Dalvodor.AnalysisTemplate;
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class setstyle : AdminAuthentication
    {
        protected Button actionbtn;
        protected TextBox content;
        protected TextBox mname;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected Label domsg;
        protected Label msg;
        protected Label templatedir;
        /// <summary>
        /// A required-field validator marks a blank control as invalid. Page.IsValid reflects the
        /// validators only after Validate has run, which a Button with CausesValidation triggers on
        /// postback.
        /// </summary>
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;

        static setstyle()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
