/*
 * Member page class with no fields; its static constructor calls InFNetAsiaECS.Startup once per
 * application domain.
 */
namespace Dalvodor.Web.mybusiness.mycom
{
    using Dalvodor.DataBase;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.UI;

    public class comtradeaction : MemberAuthentication
    {
        static comtradeaction()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
