namespace DalvoDor.Web.admin.Ad
{
    public partial class Ad_Modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.TextBox ad_name;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox ad_content;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.CheckBox isPic;
        protected global::System.Web.UI.WebControls.TextBox picPath;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.TextBox ad_width;
        protected global::System.Web.UI.WebControls.TextBox ad_height;
        protected global::System.Web.UI.WebControls.TextBox ad_url;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox ad_des;
        protected global::System.Web.UI.WebControls.CheckBox ad_isuse;
        protected global::System.Web.UI.WebControls.Button AdModiBtn;
    }
}
