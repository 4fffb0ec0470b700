/*
 * Declares an AdminAuthentication form with cname and orderno text boxes, two
 * RequiredFieldValidator controls, a loading element, result and message labels and a submit
 * button. The static constructor calls InFNetAsiaECS.Startup once, before the first page instance.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
using Newtonsoft.Json;
namespace Dalvodor.Web.administrationserver.exponews
{
    public partial class setexponewsclass : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected TextBox cname;
        protected RequiredFieldValidator validatecname;
        protected TextBox orderno;
        protected RequiredFieldValidator validateorderno;
        protected Label msg;
        protected Button actionbtn;

        static setexponewsclass()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
