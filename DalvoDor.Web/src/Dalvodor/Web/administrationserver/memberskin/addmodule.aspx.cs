/*
 * Declares an AdminAuthentication form with mname and content text boxes, two
 * RequiredFieldValidator controls, three labels, a loading element and a submit button. Static
 * construction runs InFNetAsiaECS.Startup before the first page instance is built.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.memberskin
{
    public partial class addmodule : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label domsg;
        protected Label templatedir;
        protected Label msg;
        protected TextBox mname;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button actionbtn;

        static addmodule()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
