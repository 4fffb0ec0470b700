/*
 * HTTP handler that reports the site's open status as plain text. It reads the status from the
 * webOpen and webCloseDes columns of MT_Config row 1.
 */
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// Summary description for open_User
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [WebService(Namespace = "http://tempuri.org/")]
    public class open_User : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write(gets());
        }
        /// <summary>
        /// Maps webOpen 1 to "1", webOpen 2 to the webCloseDes text, and any other value to "0".
        /// When no row exists, the result is an empty string. For example, webOpen 2 with
        /// webCloseDes "closed today" returns "closed today".
        /// </summary>
        public string gets()
        {
            string retstr = string.Empty;
            using (SqlDataReader sdr = SqlHelper.ExecuteReader("select top 1 webOpen,webCloseDes from  MT_Config where id=1"))
            {
                while (sdr.Read())
                {
                    if (Util.GetStringToInt32(sdr[0].ToString()) == 1)
                    {
                        retstr = "1";
                    }
                    else if (Util.GetStringToInt32(sdr[0].ToString()) == 2)
                    {
                         retstr =sdr[1].ToString();
                    }
                    else
                    {
                        retstr = "0";
                    }
                }
            }
            return retstr;
        }
        public bool IsReusable
        {
            // Returning false gives each request its own handler instance.
            get { return false; }
        }
    }
}
