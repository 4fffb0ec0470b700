/*
 * Declares an AdminAuthentication form with brandname and orderno text boxes, one
 * RequiredFieldValidator, a picval hidden field beside a FileUpload, the istj radio list, a
 * content text area and a submit button. Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.probrand
{
    public partial class addprobrand : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl loading;
        protected Label result;
        protected TextBox brandname;
        protected RequiredFieldValidator validatecname;
        protected HiddenField picval;
        /// <summary>
        /// A FileUpload renders with the form switched to multipart/form-data, which is what lets a
        /// posted file reach the server.
        /// </summary>
        protected FileUpload picupload;
        protected Label uppicsize;
        protected Label picimg;
        protected TextBox orderno;
        protected RadioButtonList istj;
        protected HtmlTextArea content;
        protected Button actionbtn;
        protected Label msg;
        /// <summary>
        /// Empty string, not null, until it is assigned.
        /// </summary>
        public string getOrdernos = string.Empty;

        static addprobrand()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
