/*
 * Declares an AdminAuthentication form with title and des text boxes, two RequiredFieldValidator
 * fields, a submit button and a message label. ASP.NET assigns each field from its markup control,
 * and the static constructor calls InFNetAsiaECS.Startup once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.wenda
{
    public partial class editwenti : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox title;
        protected RequiredFieldValidator validattecname;
        protected TextBox des;
        protected RequiredFieldValidator validateordesderno;
        protected Button actionbtn;
        protected Label msg;

        static editwenti()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
