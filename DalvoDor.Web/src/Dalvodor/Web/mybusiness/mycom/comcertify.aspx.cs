/*
 * Declares a Page named action whose static constructor calls InFNetAsiaECS.Startup at most once.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
namespace Dalvodor.Web.mybusiness.mycom
{
    public partial class action : System.Web.UI.Page
    {
        static action()
        {
            InFNetAsiaECS.Startup();
        }

    }
}
