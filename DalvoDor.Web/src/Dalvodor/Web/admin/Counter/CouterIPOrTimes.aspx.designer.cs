namespace DalvoDor.Web.admin.Counter
{
    public partial class CouterIPOrTimes
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label ipsum;
        protected global::System.Web.UI.WebControls.Label visitedsum;
    }
}
