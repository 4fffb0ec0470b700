/*
 * Admin form page class with hidden fields, labels and a radio list, plus a public string
 * initialised empty and a one-time InFNetAsiaECS.Startup call.
 */
namespace Dalvodor.Web.administrationserver.shoporder
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class setpayconfig : AdminAuthentication
    {
        protected Button actionbtn;
        public string getOrdernos = string.Empty;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        /// <summary>
        /// HiddenField values round-trip through the client on each postback, so the browser can
        /// read and change them before they come back.
        /// </summary>
        protected HiddenField first;
        protected HiddenField appv;
        protected HiddenField flagv;
        protected HtmlGenericControl loading;
        protected Label appdes;
        protected Label msg;
        protected Label paytypename;
        protected Label tName;
        protected RadioButtonList flag;

        static setpayconfig()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
