namespace DalvoDor.Web.admin.FriendLink
{
    public partial class Link
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden valuelist;
        protected global::System.Web.UI.WebControls.Button delBtn;
    }
}
