/*
 * Admin report page class that keeps an ArrayList, a StringBuilder and a pager string as public
 * per-instance state next to its controls, and calls InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.administrationserver.reportingservice
{
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Collections;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class reportgyclass : AdminAuthentication
    {
        /// <summary>
        /// Created anew with each page instance, so they start empty on every request.
        /// </summary>
        public ArrayList arr = new ArrayList();
        public StringBuilder sb = new StringBuilder();
        protected DropDownList getcountsel;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        public string pagertext = string.Empty;
        protected Button userregreportbtn;
        protected Repeater msglist;

        static reportgyclass()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
