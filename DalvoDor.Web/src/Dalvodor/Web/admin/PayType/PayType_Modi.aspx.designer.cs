namespace DalvoDor.Web.admin.PayType
{
    public partial class PayType_Modi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList DropName;
        protected global::System.Web.UI.WebControls.TextBox interfaceName;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtID;
        protected global::System.Web.UI.WebControls.TextBox txtKey;
        protected global::System.Web.UI.WebControls.TextBox txtPrentID;
        protected global::System.Web.UI.WebControls.CheckBox chbopen;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.CheckBoxList chblHuoBi;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Button btnSure;
    }
}
