namespace DalvoDor.Web.admin.Pro
{
    public partial class Pro_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox keyword;
        protected global::System.Web.UI.WebControls.TextBox brandtext;
        protected global::System.Web.UI.WebControls.DropDownList kindid;
        protected global::System.Web.UI.WebControls.DropDownList dbStock;
        protected global::System.Web.UI.WebControls.DropDownList dbStatus;
        protected global::System.Web.UI.WebControls.Button searchBtn;
        protected global::System.Web.UI.WebControls.Repeater prolist;
        protected global::System.Web.UI.WebControls.Label test;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden valuelist;
        protected global::System.Web.UI.WebControls.Button delBtn;
        protected global::System.Web.UI.WebControls.DropDownList dndstau;
        protected global::System.Web.UI.WebControls.Button Btnupdate;
    }
}
