/*
 * Admin settings form class declaring radio lists, check boxes, a text box and two HtmlTextArea
 * fields, with a static constructor that calls InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.administrationserver.sysconfig
{
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class regset : AdminAuthentication
    {
        protected Button actionbtn;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected TextBox denyusername;
        /// <summary>
        /// HtmlTextArea is a plain server-side textarea; its text is read and written through the
        /// Value property, not Text.
        /// </summary>
        protected HtmlTextArea content;
        protected HtmlTextArea regcontent;
        protected Label result;
        protected RadioButtonList isreg;
        protected RadioButtonList isregemailpass;
        protected RadioButtonList nowuserok;
        protected CheckBox isregsendmsg;
        protected CheckBox isregsendemail;

        static regset()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
