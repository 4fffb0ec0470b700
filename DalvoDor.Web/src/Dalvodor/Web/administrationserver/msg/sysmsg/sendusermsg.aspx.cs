/*
 * Declares an AdminAuthentication form with usernamelist, title and content text boxes, each of
 * which has a RequiredFieldValidator field beside it, plus a submit button and a message label
 * inside UpdatePanel1. Startup runs once from the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.msg.sysmsg
{
    public partial class sendusermsg : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// UpdatePanel1 and UpdateProgress1 depend on this ScriptManager to send partial postbacks
        /// instead of full ones.
        /// </summary>
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox usernamelist;
        protected RequiredFieldValidator RequiredFiusernamelisteldValidator1;
        protected TextBox title;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox content;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button actionbtn;
        protected Label msg;
        protected UpdateProgress UpdateProgress1;

        static sendusermsg()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
