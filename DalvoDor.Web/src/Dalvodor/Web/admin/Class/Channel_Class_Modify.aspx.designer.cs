namespace DalvoDor.Web.admin.Class
{
    public partial class Channel_Class_Modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Class_Channel;
        protected global::System.Web.UI.WebControls.TextBox Class_Kind;
        protected global::System.Web.UI.WebControls.TextBox Parent_ID;
        protected global::System.Web.UI.WebControls.TextBox Class_Id;
        protected global::System.Web.UI.WebControls.TextBox Class_Name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label Class_Depth;
        protected global::System.Web.UI.WebControls.TextBox Class_Des;
        protected global::System.Web.UI.WebControls.Button modiBtn;
    }
}
