namespace DalvoDor.Web.admin.band
{
    public partial class brandList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox keyword;
        protected global::System.Web.UI.WebControls.Button searchBtn;
        protected global::System.Web.UI.WebControls.Repeater prolist;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden valuelist;
        protected global::System.Web.UI.WebControls.Button delBtn;
    }
}
