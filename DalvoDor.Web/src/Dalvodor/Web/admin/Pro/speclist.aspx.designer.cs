namespace DalvoDor.Web.admin.Pro
{
    public partial class speclist
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater respce;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden valuelist;
        protected global::System.Web.UI.WebControls.Button delBtn;
    }
}
