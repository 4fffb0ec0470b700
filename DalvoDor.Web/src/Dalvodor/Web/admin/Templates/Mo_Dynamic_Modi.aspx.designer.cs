namespace DalvoDor.Web.admin.Templates
{
    public partial class Mo_Dynamic_Modi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.TextBox DynamicPageName;
        protected global::System.Web.UI.WebControls.TextBox txtDyname;
        protected global::System.Web.UI.WebControls.TextBox txtkey;
        protected global::System.Web.UI.WebControls.DropDownList kindid;
        protected global::System.Web.UI.WebControls.TextBox DynamicPageText;
        protected global::System.Web.UI.WebControls.TextBox TemplateContent;
        protected global::System.Web.UI.WebControls.Button addBtn;
    }
}
