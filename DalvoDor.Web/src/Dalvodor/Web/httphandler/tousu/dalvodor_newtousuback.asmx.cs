/*
 * Partial HTTP handler class marked as a WS-I Basic Profile 1.1 web service, calling
 * InFNetAsiaECS.Startup once before first use.
 */
namespace Dalvodor.Web.httphandler.tousu
{
    using Dalvodor.Identity;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebService(Namespace="http://tempuri.org/"), WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
    public partial class dalvodor_newtousuback_get : IHttpHandler
    {
        /// <summary>
        /// Get-only auto-property that only a constructor or initializer can set. ASP.NET reads it
        /// to decide whether one instance may serve more than one request.
        /// </summary>
        public bool IsReusable { get; }

        static dalvodor_newtousuback_get()
        {
            InFNetAsiaECS.Startup();
        }
    }
}
