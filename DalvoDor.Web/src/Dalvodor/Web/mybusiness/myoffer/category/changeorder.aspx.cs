/*
 * Member page class with no fields; its static constructor calls InFNetAsiaECS.Startup once.
 */
namespace Dalvodor.Web.mybusiness.myoffer.category
{
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using System.Web;
    using System.Web.UI;

    public class changeorder : MemberAuthentication
    {
        static changeorder()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
