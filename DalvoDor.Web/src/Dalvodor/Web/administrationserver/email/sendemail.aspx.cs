/*
 * Declares the controls of an admin mail form: title, content and address text boxes, two list
 * boxes of addresses, a user-group check list inside a panel, several link buttons and a send
 * button. Each field is filled from the markup control with the matching ID, and Startup runs once
 * in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.email
{
    public partial class sendemail : AdminAuthentication
    {
        protected HtmlForm form1;
        protected Label emailsetmsg;
        /// <summary>
        /// UpdatePanel1 and UpdateProgress1 only do partial-page postbacks when a ScriptManager is
        /// on the page, so removing this control breaks them.
        /// </summary>
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox title;
        protected TextBox content;
        protected TextBox email;
        protected LinkButton getemails;
        protected LinkButton closeuseremails;
        protected Panel geteamilspanel;
        protected CheckBoxList usergrouplist;
        protected LinkButton adduseremaillist;
        protected LinkButton canceluseremaillist;
        protected ListBox useremaillist;
        protected LinkButton addemail;
        protected LinkButton delemail;
        protected ListBox emaillist;
        protected Button sendbtn;
        protected Label sendmsg;
        protected UpdateProgress UpdateProgress1;

        static sendemail()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
