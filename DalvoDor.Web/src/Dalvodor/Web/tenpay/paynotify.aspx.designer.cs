namespace DalvoDor.Web.tenpay
{
    public partial class paynotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
