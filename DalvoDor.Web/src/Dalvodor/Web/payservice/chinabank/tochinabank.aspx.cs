/*
 * Declares a Page holding only its Head1 control; its static constructor runs
 * InFNetAsiaECS.Startup at most once.
 */
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Entity;
using Dalvodor.Data;
using Dalvodor.Common;
namespace Dalvodor.Web.payservice.chinabank
{
    public partial class tochinabank : System.Web.UI.Page
    {
        protected HtmlHead Head1;

        static tochinabank()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
