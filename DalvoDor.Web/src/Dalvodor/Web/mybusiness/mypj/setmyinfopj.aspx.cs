/*
 * Member page class with four count labels, a Repeater, two public strings and the shared myhead
 * and myleft controls, calling InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.mypj
{
    using Dalvodor.DataBase;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class setmyinfopj : MemberAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label gettocompjcount;
        protected Label getcompjcount;
        protected Label getcount;
        protected Label getinfopjcount;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        /// <summary>
        /// Both start empty, so page expressions that read them before assignment write nothing.
        /// </summary>
        public string pagertext = string.Empty;
        public string isshowstyle = string.Empty;
        /// <summary>
        /// A Repeater shows nothing until its DataSource is set and DataBind is called.
        /// </summary>
        protected Repeater msglist;

        static setmyinfopj()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
