/*
 * Returns an HTML list of the brands in one product class, read from sysmtbang by the clid request
 * value. Each brand becomes a list item with a logo image and a name, both linking to the product
 * page filtered by that brand's ID.
 */
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Text;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// 获取品牌
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class getclasspinpai : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write(Getpinpai( context.Request["clid"]));
        }

        /// <summary>
        /// 获得品牌列表
        /// </summary>
        /// <returns></returns>
        public string Getpinpai(string pclassid)
        {
            StringBuilder sb = new StringBuilder();
            // A clid that converts to 0 or less returns an empty string with no query; a valid
            // class with no brands returns an empty <ul class="list-h"></ul>.
            if (Util.GetStringToInt32(pclassid)>0)
            {
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select * from sysmtbang where classID="+Util.GetStringToInt32(pclassid)))
                {
                    sb.Append("<ul class=\"list-h\">");
                    while (dr.Read())
                    {
                        // When the logo at picUrl fails to load, onerror swaps in the default
                        // image; bandName serves as title, alt and link text.
                        sb.Append("<li><div><span class='b-img'><a title='" + dr["bandName"].ToString() + "' target='_blank' href='/Product/Pro.aspx?pinpaiid=" + dr["ID"].ToString() + "'> <img height='41' width='90'  src='/" + dr["picUrl"].ToString() + "' onerror=\"this.src='/Skins/image/47-47.jpg'\" alt='" + dr["bandName"].ToString() + "'></a></span><span class='b-name'> <a title='" + dr["bandName"].ToString() + "' target='_blank' href='/Product/Pro.aspx?pinpaiid=" + dr["ID"].ToString() + "'>" + dr["bandName"].ToString() + "</a></span></div></li>");
                    }
                }
                // Closed outside the reader block but inside the id check, so the list is closed
                // whenever it was opened.
                sb.Append("</ul>");
            }
            return sb.ToString();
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
