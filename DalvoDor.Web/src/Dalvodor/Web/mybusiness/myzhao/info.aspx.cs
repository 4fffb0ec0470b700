using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;


namespace Dalvodor.Web.mybusiness.myzhao
{
    public partial class infoshow : MemberAuthentication
    {
     
    }
}
