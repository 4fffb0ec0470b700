using System.Web;

namespace AlipayClass
{
    /// <summary>
    /// The fixed settings of the Alipay request that Alipays/StandardPay builds: its charset, its sign type and the
    /// pages of this site that Alipay sends the buyer (Return_url) and its notification (Notify_url) back to.
    /// </summary>
    public class AlipayConfig
    {
        private readonly string site;

        public AlipayConfig()
        {
            HttpContext context = HttpContext.Current;
            site = context == null ? string.Empty : context.Request.Url.GetLeftPart(System.UriPartial.Authority);
        }

        /// <summary>The charset of the request's text, and of the text its sign is made from.</summary>
        public string Input_charset
        {
            get { return "utf-8"; }
        }

        /// <summary>How the request is signed: MD5 of its parameters and the key.</summary>
        public string Sign_type
        {
            get { return "MD5"; }
        }

        /// <summary>The page Alipay posts its notification of the payment to.</summary>
        public string Notify_url
        {
            get { return site + "/Alipays/Alipay_Notify.aspx"; }
        }

        /// <summary>The page Alipay sends the buyer back to after paying.</summary>
        public string Return_url
        {
            get { return site + "/Alipays/Alipay_Return.aspx"; }
        }

        /// <summary>The shop's page shown at Alipay for the goods.</summary>
        public string Show_url
        {
            get { return site + "/"; }
        }
    }
}
