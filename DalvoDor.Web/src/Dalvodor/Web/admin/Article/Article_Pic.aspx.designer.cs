namespace DalvoDor.Web.admin.Article
{
    public partial class Article_Pic
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
