/*
 * Declares an AdminAuthentication page with no controls of its own; its static constructor runs
 * InFNetAsiaECS.Startup at most once per application domain.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Identity;

namespace Dalvodor.Web.administrationserver.createhtml
{
    public partial class createhtmlpage : AdminAuthentication
    {
        static createhtmlpage()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
