/*
 * Holds the controls of an admin-side form with a group DropDownList, a name, and a password typed
 * twice. Each text box has a RequiredFieldValidator, and the two password boxes also have a
 * CompareValidator.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;

namespace Dalvodor.Web.administrationserver.administrator
{
    public class addadmin : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected DropDownList groupid;
        protected TextBox adminname;
        protected RequiredFieldValidator validateadminname;
        protected TextBox adminpwd;
        protected RequiredFieldValidator validateadminpwd;
        protected TextBox adminpwdconfirm;
        protected RequiredFieldValidator validateadminpwdconfirm;
        /// <summary>
        /// A CompareValidator fails while the values it compares differ. Page.IsValid stays false
        /// until every validator on the page passes.
        /// </summary>
        protected CompareValidator CompareValidateadminpwd;
        protected Button actionbtn;
        protected Label msg;
    }
}
