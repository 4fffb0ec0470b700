namespace DalvoDor.Web.User
{
    public partial class userhead
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
