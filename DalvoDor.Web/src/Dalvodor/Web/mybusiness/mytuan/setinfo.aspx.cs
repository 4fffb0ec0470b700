/*
 * Member form class with many text inputs, hidden values, price labels, public string fields and
 * the shared myhead and myleft controls. Its static constructor calls InFNetAsiaECS.Startup once
 * per application domain.
 */
namespace Dalvodor.Web.mybusiness.mytuan
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class setinfo : MemberAuthentication
    {
        /// <summary>
        /// Public fields can be read from page expressions; each starts as an empty string, so
        /// output before assignment is blank.
        /// </summary>
        public string gettgclasslist = string.Empty;
        protected TextBox addr;
        protected Label appproname;
        protected HiddenField appoldprice;
        protected HiddenField appproval;
        protected TextBox contactuser;
        /// <summary>
        /// Hidden fields keep their values across postbacks through the client, so the browser can
        /// change them; Value is empty when never set.
        /// </summary>
        protected HiddenField editid;
        protected Label getproprice;
        public string getoptionlist = string.Empty;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected TextBox infotitle;
        public string isstop = string.Empty;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        public string oldcityid = string.Empty;
        public string oldprovid = string.Empty;
        protected TextBox prolink;
        public string shengfenoptions = string.Empty;
        protected TextBox tel;
        public string tgclassidval = string.Empty;
        public string tgflag = string.Empty;
        protected TextBox tgpronum;
        protected TextBox tgproprice;
        protected TextBox tgendtime;
        protected HiddenField cityidval;
        protected HiddenField providval;

        static setinfo()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
