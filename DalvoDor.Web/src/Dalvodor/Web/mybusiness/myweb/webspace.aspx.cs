/*
 * Member page class with a Panel, two space labels and the shared myhead and myleft controls,
 * calling InFNetAsiaECS.Startup once before first use.
 */
namespace Dalvodor.Web.mybusiness.myweb
{
    using Dalvodor.Common;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class webspace : MemberAuthentication
    {
        protected HtmlForm form1;
        protected HtmlHead Head1;
        /// <summary>
        /// Setting a Panel's Visible to false renders none of its children.
        /// </summary>
        protected Panel getsendspace;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;
        protected Label userwebspacetotal;
        protected Label userwebspaceused;

        static webspace()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
