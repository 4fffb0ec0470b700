/*
 * Declares a plain Page that does not derive from AdminAuthentication; its static constructor
 * calls InFNetAsiaECS.Startup once, before the class is first used.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;
using Newtonsoft.Json;
namespace Dalvodor.Web.administrationserver.administrator
{
    public partial class action : System.Web.UI.Page
    {
        static action()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
