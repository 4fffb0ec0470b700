/*
 * Declares an AdminAuthentication page with no controls of its own; its static constructor calls
 * InFNetAsiaECS.Startup once per application domain.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
namespace Dalvodor.Web.administrationserver.sysconfig
{
    public partial class weblogoupto : AdminAuthentication
    {
        static weblogoupto()
        {
            InFNetAsiaECS.Startup();
        }

    }
}
