namespace DalvoDor.Web.admin.about
{
    public partial class aboutclass
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox ChannelID_Text;
        protected global::System.Web.UI.WebControls.DropDownList ParentID_List;
        protected global::System.Web.UI.WebControls.TextBox ClassName_Text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox ClassDes_Text;
        protected global::System.Web.UI.WebControls.Button ClassAddBtn;
    }
}
