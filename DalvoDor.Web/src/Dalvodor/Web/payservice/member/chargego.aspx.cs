/*
 * Page class holding only its form control field and a static constructor that calls
 * InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.payservice.member
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class chargego : Page
    {
        protected HtmlForm form1;

        static chargego()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
