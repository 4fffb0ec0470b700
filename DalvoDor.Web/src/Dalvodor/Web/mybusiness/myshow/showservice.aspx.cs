/*
 * Member page class with two DataList controls and the shared myhead and myleft controls, calling
 * InFNetAsiaECS.Startup once per application domain.
 */
namespace Dalvodor.Web.mybusiness.myshow
{
    using Dalvodor.DataBase;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class showservice : MemberAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        /// <summary>
        /// Unlike a Repeater, a DataList lays its items out in a table or flow layout and supports
        /// RepeatColumns.
        /// </summary>
        protected DataList comlist;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        protected DataList msglist;

        static showservice()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
