/*
 * Declares an AdminAuthentication form with a pid drop-down, a myselid hidden field, a cname text
 * box guarded by one RequiredFieldValidator, the istj radio list and two buttons. Startup runs
 * once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.proclass
{
    public partial class addproclass : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected DropDownList pid;
        /// <summary>
        /// A HiddenField value travels in the form post, so it survives postbacks even without view
        /// state.
        /// </summary>
        protected HiddenField myselid;
        protected TextBox cname;
        protected RequiredFieldValidator validatecname;
        protected RadioButtonList istj;
        protected HtmlInputButton setclassbtn;
        protected Button actionbtn;
        protected Label msg;

        static addproclass()
        {
            InFNetAsiaECS.Startup();
        }

    }
}
