namespace DalvoDor.Web.admin.PayType
{
    public partial class paydes
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea FCKeditor1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
