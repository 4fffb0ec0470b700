/*
 * Admin page class whose only member is a static constructor that calls InFNetAsiaECS.Startup once
 * per application domain.
 */
namespace Dalvodor.Web.administrationserver.member
{
    using Dalvodor.Common;
    using Dalvodor.Identity;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;

    public class gouser : AdminAuthentication
    {
        static gouser()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
