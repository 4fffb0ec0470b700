/*
 * Declares a Page with no AdminAuthentication base; the runtime calls InFNetAsiaECS.Startup from
 * its static constructor at most once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Newtonsoft.Json;
namespace Dalvodor.Web.administrationserver.member
{
    public partial class action : System.Web.UI.Page
    {
        static action()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
