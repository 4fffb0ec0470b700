namespace DalvoDor.Web.User.Score
{
    public partial class userScore
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected userhead head;
        protected userLift lefts;
        protected global::System.Web.UI.WebControls.Repeater prolist;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.WebControls.Label msgdes;
        protected global::DalvoDor.Web.controls.allBottom allBottom1;
    }
}
