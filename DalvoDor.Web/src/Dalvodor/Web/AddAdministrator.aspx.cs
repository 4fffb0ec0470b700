using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.BLL;
using DalvoDor.Model;
using DalvoDor.Common;

namespace DalvoDor.Web
{
    /// <summary>
    /// 添加管理员界面
    /// </summary>
    public partial class AddAdministrator : PageBase
    {
    }
}
