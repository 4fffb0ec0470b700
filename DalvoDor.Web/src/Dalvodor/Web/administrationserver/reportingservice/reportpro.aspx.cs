/*
 * Declares an AdminAuthentication page holding ten labels whose names end in count: gy, gypj, qg
 * and cheap variants, some prefixed unflag or out. The static constructor calls
 * InFNetAsiaECS.Startup at most once, before the class is first used.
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
namespace Dalvodor.Web.administrationserver.reportingservice
{
    public partial class reportpro : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label gycount;
        protected Label unflaggycount;
        protected Label outgycount;
        protected Label gypjcount;
        protected Label unflaggypjcount;
        protected Label qgcount;
        protected Label unflagqgcount;
        protected Label outqgcount;
        protected Label cheapcount;
        protected Label unflagcheapcount;

        static reportpro()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
