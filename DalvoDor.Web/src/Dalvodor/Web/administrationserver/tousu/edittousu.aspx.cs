/*
 * Admin edit form class declaring three text boxes, two labels and three required-field
 * validators, with a one-time InFNetAsiaECS.Startup call in its static constructor.
 */
namespace Dalvodor.Web.administrationserver.tousu
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class edittousu : AdminAuthentication
    {
        protected Button actionbtn;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label isback;
        protected Label msg;
        /// <summary>
        /// Each validator checks whichever control its ControlToValidate names, so renaming a
        /// control's ID without updating that value breaks validation.
        /// </summary>
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator validateordesderno;
        protected RequiredFieldValidator validattecname;
        protected TextBox backdes;
        protected TextBox des;
        protected TextBox title;

        static edittousu()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
