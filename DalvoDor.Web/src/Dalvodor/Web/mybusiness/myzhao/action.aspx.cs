/*
 * Page subclass whose only member is a static constructor calling InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.mybusiness.myzhao
{
    using System.Web.UI;

    public class action : Page
    {
        static action()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
