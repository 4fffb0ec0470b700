/*
 * Declares the server controls of an AdminAuthentication form: title, file name and order-number
 * text boxes, three RequiredFieldValidator controls, the isdel radio list, a content text area and
 * a submit button. ASP.NET assigns each field from the markup control with the same ID.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.about
{
    public partial class addabout : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected Label rmsg;
        protected TextBox title;
        protected RequiredFieldValidator validatecname;
        protected TextBox filename;
        protected Label fileex;
        protected RequiredFieldValidator validatecnameff;
        protected TextBox orderno;
        protected RadioButtonList isdel;
        protected RequiredFieldValidator validateorderno;
        protected HtmlTextArea content;
        protected Button actionbtn;
        protected Label msg;
        /// <summary>
        /// Starts as an empty string rather than null, so writing it out before it is assigned
        /// emits nothing.
        /// </summary>
        public string getOrdernos = string.Empty;

        static addabout()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
