/*
 * Admin page class with no fields of its own; its static constructor only calls
 * InFNetAsiaECS.Startup before the class is first used.
 */
namespace Dalvodor.Web.administrationserver.member
{
    using Dalvodor.Entity;
    using Dalvodor.Identity;
    using Dalvodor.SQLDAL.SQLServer;
    using System.Web;
    using System.Web.SessionState;

    public class getuserstatus : AdminAuthentication
    {
        static getuserstatus()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
