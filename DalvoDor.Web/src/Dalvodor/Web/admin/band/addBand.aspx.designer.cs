namespace DalvoDor.Web.admin.band
{
    public partial class addBand
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox ID_Text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.HiddenField picpath2;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload2;

        protected global::System.Web.UI.WebControls.Label oldpic2;

        protected global::System.Web.UI.WebControls.TextBox ClassDes_Text;

        protected global::System.Web.UI.WebControls.Button ClassAddBtn;
    }
}
