/*
 * Declares an AdminAuthentication list page made of a Repeater, a message label and pageStr, a
 * public string that starts empty rather than null. The static constructor calls
 * InFNetAsiaECS.Startup once.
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
namespace Dalvodor.Web.administrationserver.memberskin
{
    public partial class pages : AdminAuthentication
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Label msg;
        protected Repeater msglist;
        public string pageStr = string.Empty;

        static pages()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
