/*
 * Declares a MemberAuthentication form with the myhead and myleft user controls, a uname label,
 * three password-related text boxes, three RequiredFieldValidator controls, a CompareValidator and
 * a submit button. Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;

namespace Dalvodor.Web.mybusiness.myreginfo
{
    public partial class changemypwd: MemberAuthentication
    {
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected Label uname;
        protected TextBox olduserpwd;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox userpwd;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox userpwdd;
        protected RequiredFieldValidator RequiredFieldValidator3;
        /// <summary>
        /// The markup decides which boxes CompareValidator1 compares; its result feeds Page.IsValid
        /// together with the three RequiredFieldValidator controls.
        /// </summary>
        protected CompareValidator CompareValidator1;
        protected Button actionbtn;
        protected Label msg;

        static changemypwd()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
