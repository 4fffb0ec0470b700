/*
 * Member page class with one label and the shared myhead and myleft controls, calling
 * InFNetAsiaECS.Startup once before the class is first used.
 */
namespace Dalvodor.Web.mybusiness.servertype
{
    using Dalvodor.DataBase;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class serverbankinfo : MemberAuthentication
    {
        /// <summary>
        /// Label.Text is written out as is, without HTML encoding.
        /// </summary>
        protected Label bankinfo;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;

        static serverbankinfo()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
