/*
 * Holds the controls of an admin page that shows an admin name and a group role list in Labels and
 * has one action button. Errors can go to errmsg, to errroleconfigmsg, or to the msg label.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dalvodor.Data;
using AlroDor.DalvodorComm;
using AlroDor.Data.Extensions;
using Dalvodor.Identity;

namespace Dalvodor.Web.administrationserver.administrator
{
    public class editadminrole : Dalvodor.Identity.AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label errmsg;
        protected Label adminname;
        protected Label grouprolelist;
        protected Label errroleconfigmsg;
        protected Button actionbtn;
        protected Label msg;
    }
}
