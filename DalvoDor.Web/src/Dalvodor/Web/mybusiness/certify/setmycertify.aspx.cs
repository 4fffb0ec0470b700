/*
 * Declares a MemberAuthentication form: the myhead and myleft user controls, a comcertifytype
 * drop-down, several text boxes including startdate and enddate, two hidden fields, a FileUpload
 * and a submit button. Startup runs once in the static constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
namespace Dalvodor.Web.mybusiness.certify
{
    public partial class setmycertify: MemberAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlGenericControl loading;
        protected HtmlForm form1;
        protected Dalvodor.Web.mybusiness.mycontrol.myhead myhead1;
        protected Dalvodor.Web.mybusiness.mycontrol.myleft myleft1;
        protected DropDownList comcertifytype;
        protected TextBox zhsname;
        protected TextBox zhsno;
        protected HiddenField picval;
        /// <summary>
        /// A FileUpload makes the form post as multipart/form-data, which is what lets the chosen
        /// file reach the server.
        /// </summary>
        protected FileUpload picupload;
        protected Label picmsg;
        protected HiddenField idvalflag;
        protected TextBox zhsbyname;
        protected TextBox startdate;
        protected TextBox enddate;
        protected Label msg;
        protected Button actionbtn;

        static setmycertify()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
