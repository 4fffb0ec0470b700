/*
 * Declares an AdminAuthentication form with mname, des and content text boxes, three
 * RequiredFieldValidator controls, four labels including domsg, templatedir and modulepre, a
 * loading element and a submit button. Each field is filled from the markup control with the
 * matching ID, and Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.template
{
    public partial class addmodule : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label domsg;
        protected Label templatedir;
        protected Label msg;
        protected Label modulepre;
        protected TextBox mname;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox des;
        protected RequiredFieldValidator RequiredFieldValidadestor3;
        protected TextBox content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button actionbtn;

        static addmodule()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
