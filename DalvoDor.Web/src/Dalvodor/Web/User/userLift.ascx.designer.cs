namespace DalvoDor.Web.User
{
    public partial class userLift
    {
        protected global::System.Web.UI.WebControls.LinkButton linkbin;
    }
}
