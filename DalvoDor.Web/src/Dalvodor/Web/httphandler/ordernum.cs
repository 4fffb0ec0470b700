/*
 * Returns the number of items in the cart as plain text. The decrypted "cart" cookie holds entries
 * split by '&', each a comma list whose second field is a quantity. Those quantities are summed,
 * so "a,2&b,3" gives 5, and a missing or empty cookie gives 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Services;
using DalvoDor.Common;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.Model;
namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// ordernum 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ordernum : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // Appending "" turns the int into the text written out.
            context.Response.Write(getnum() + "");
        }

        public int getnum()
        {
            int n = 0;
            if (!string.IsNullOrEmpty(Util.GetCookie("cart")))
            {
                string[] a = Util.GetDecryptCookie("cart").Split('&');
                foreach (string item in a)
                {
                    n += Util.GetStringToInt32(item.Split(',')[1]);
                }
            }
            return n;
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
