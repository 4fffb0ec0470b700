namespace DalvoDor.Web.admin.Templates
{
    public partial class mainpage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loading;
        protected global::System.Web.UI.WebControls.Label updatemsg;
        protected global::System.Web.UI.WebControls.LinkButton close;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.LinkButton selectall;
        protected global::System.Web.UI.WebControls.LinkButton selectunsome;
        protected global::System.Web.UI.WebControls.CheckBoxList indexpagelist;
        protected global::System.Web.UI.WebControls.CheckBoxList pagelist;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxLists;
        protected global::System.Web.UI.WebControls.Button actionbtn;
    }
}
