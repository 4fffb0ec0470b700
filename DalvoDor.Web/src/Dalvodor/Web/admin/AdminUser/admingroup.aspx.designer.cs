namespace DalvoDor.Web.admin.AdminUser
{
    public partial class admingroup
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel P2;

        protected global::System.Web.UI.WebControls.Label msg;

        protected global::System.Web.UI.WebControls.Label grouprolelist;

        protected global::System.Web.UI.WebControls.Button addbtn;

        protected global::System.Web.UI.WebControls.Label errroleconfigmsg;
    }
}
