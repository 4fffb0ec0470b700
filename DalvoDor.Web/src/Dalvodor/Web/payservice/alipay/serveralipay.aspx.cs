/*
 * Page subclass whose only member is a static constructor that calls InFNetAsiaECS.Startup once
 * per application domain.
 */
namespace Dalvodor.Web.payservice.alipay
{
    using Dalvodor.Common;
    using Dalvodor.DataBase;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;

    public class serveralipay : Page
    {
        static serveralipay()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
