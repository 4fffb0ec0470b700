namespace DalvoDor.Web.admin
{
    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.TextBox userloginname;
        protected global::System.Web.UI.WebControls.TextBox userloginpwd;
        protected global::System.Web.UI.WebControls.TextBox txtCheckCode;
        protected global::System.Web.UI.WebControls.Button serverbtn;
        protected global::System.Web.UI.WebControls.Label msg;
    }
}
