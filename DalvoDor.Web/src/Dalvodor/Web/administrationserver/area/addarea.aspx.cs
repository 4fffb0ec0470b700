/*
 * Declares an AdminAuthentication form with a pid drop-down, an areaname text box guarded by one
 * RequiredFieldValidator, the istj radio list, a submit button and status labels. Each field is
 * bound to the markup control with the matching ID, and Startup runs once in the static
 * constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.area
{
    public partial class addarea : AdminAuthentication
    {
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected DropDownList pid;
        protected TextBox areaname;
        protected RequiredFieldValidator validatecname;
        protected RadioButtonList istj;
        protected Button actionbtn;
        protected Label msg;

        static addarea()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
