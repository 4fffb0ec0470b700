/*
 * Member form class with two text boxes, a submit button, a status label and the shared myhead and
 * myleft controls, calling InFNetAsiaECS.Startup once per application domain.
 */
namespace Dalvodor.Web.mybusiness.myphoto
{
    using Dalvodor.DataBase;
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class setphotodir : MemberAuthentication
    {
        protected Button actionbtn;
        protected TextBox orderno;
        protected TextBox photodirname;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        /// <summary>
        /// An HtmlGenericControl stands for any HTML element marked runat=server; its tag name
        /// comes from that element.
        /// </summary>
        protected HtmlGenericControl loading;
        protected Label msg;
        protected mycontrol.myhead myhead1;
        protected mycontrol.myleft myleft1;

        static setphotodir()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
