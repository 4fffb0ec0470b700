namespace DalvoDor.Web.controls
{
    public partial class allBottom
    {
        protected global::System.Web.UI.WebControls.Label bottomStr;
    }
}
