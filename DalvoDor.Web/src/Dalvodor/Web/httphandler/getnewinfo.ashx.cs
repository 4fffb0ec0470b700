/*
 * Returns the HTML for one article to a posted request. ProcessRequest checks for a referrer and a
 * posted arid, and getse reads the MT_Article row with that id and formats its title, date and
 * content.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using System.Text;

namespace DalvoDor.Web.httphandler
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class getnewinfo : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
           
            // Requests without a Referer header, or with arid only in the query string, get an
            // empty body.
            if (context.Request.UrlReferrer != null && !string.IsNullOrEmpty(context.Request.Form["arid"]))
            {

                context.Response.Write(getse(context.Request.Form["arid"]));
            }
           
        }

        public string getse(string arid)
        {
            StringBuilder sb = new StringBuilder();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select title,content,updateTime from MT_Article where articleID=" + Util.GetStringToInt32(arid)))
            {
                while (dr.Read())
                {
                    // The title is shortened by Util.GetSomeString with 10. A null updateTime
                    // makes Convert.ToDateTime throw, and nothing here catches it. If no row is
                    // found, the result is an empty string.
                    sb.Append("<h2>" + Util.GetSomeString(dr[0].ToString(), 10) + "</h2><div class='summary'>时间：" + Convert.ToDateTime(dr[2]).ToString("yyyy-MM-dd") + "&nbsp;&nbsp;&nbsp;&nbsp;</div><div class='mc'>" + dr[1].ToString() + "</div>");
                }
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
