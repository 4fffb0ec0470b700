namespace DalvoDor.Web.tenpay
{
    public partial class md5_pay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
