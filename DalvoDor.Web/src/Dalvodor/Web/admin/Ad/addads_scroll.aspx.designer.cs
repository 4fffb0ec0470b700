namespace DalvoDor.Web.admin.Ad
{
    public partial class addads_scroll
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox scrollname;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator validatecname;
        protected global::System.Web.UI.WebControls.DropDownList orderno;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Button actionbtn;
    }
}
