using DalvoDor.Common;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.User.Msg
{
    public partial class list : PageBases
    {
        /// <summary>
        /// Constructor filters messages on msg_ID&gt;0 and starts paging at page 1.
        /// </summary>
        public list()
        {
            this.strWhere = " msg_ID>0";
            this.pageIndexNow = 1;
            this.ShowPageText = string.Empty;
            this.username = string.Empty;
        }
    }
}
