/*
 * Declares an AdminAuthentication form with a protypename label, a proclasslist check-box list, an
 * error label, a loading element, result and message labels and a submit button. Each field is
 * bound to the markup control with the same ID, and Startup runs once in the static constructor.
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
namespace Dalvodor.Web.administrationserver.protype
{
    public partial class protyperelclass : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected Label protypename;
        protected CheckBoxList proclasslist;
        protected Label errroleconfigmsg;
        protected Button actionbtn;
        protected Label msg;

        static protyperelclass()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
