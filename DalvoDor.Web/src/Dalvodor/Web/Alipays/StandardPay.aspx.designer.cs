namespace DalvoDor.Web.Alipays
{
    public partial class StandardPay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
