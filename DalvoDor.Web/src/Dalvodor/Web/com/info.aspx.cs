/*
 * Plain Page subclass whose only member is a static constructor calling InFNetAsiaECS.Startup.
 */
namespace Dalvodor.Web.com
{
    using System.Web.UI;

    public class info : Page
    {
        static info()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
