/*
 * Returns one page of a product's comments as an HTML fragment. Only requests that carry a Referer
 * header and a pid form field get output. ProcessRequest checks both conditions and writes what
 * getse returns. getse queries MT_ProCommen through PageHelper and appends the paging links that
 * PageHelper builds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;
using System.Text;
using System.Web.Services;
namespace DalvoDor.Web.httphandler
{

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Commentary : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html"; 
            // Requests without a Referer are redirected to the site root; those with one but no
            // pid get an empty response.
            if (context.Request.UrlReferrer != null)
            {
                if (!string.IsNullOrEmpty(context.Request.Form["pid"]))
                {
                    context.Response.Write(getse(context.Request.Form["pid"]));
                }
            }
            else
            {
                context.Response.Redirect("/");
                context.Response.End();
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="proid"></param>
        /// <returns></returns>
        public string getse(string proid)
        { 
            PageHelper webpage = null;
            DataTable dt = new DataTable("sondroom");
            StringBuilder webStr = new StringBuilder();
            string pageBar = string.Empty;//输出的分页
            // Paging is keyed on datatime, and the page number comes from the current request's
            // page value.
            webpage = new PageHelper("datatime", 1, HttpContext.Current.Request["page"]);
            string strsql = " id>0";

            if (Util.GetStringToInt32(proid) > 0)
            {
                // Rows are limited to this product and to flag=1. A pid that does not convert to a
                // positive integer skips the query, and getse returns an empty string.
                strsql = strsql + "and proid=" + Util.GetStringToInt32(proid) + " and flag=1 ";
                dt = webpage.PagerByKey("MT_ProCommen", "*", 5, strsql);
                pageBar = webpage.PageHref("?id=" + proid);
                foreach (DataRow rw in dt.Rows)
                {
                    // Only the comment text goes through HtmlEncode; the user name and the date
                    // are formatted by the Util helpers instead.
                    webStr.Append("<dl style='padding: 5px;'><dt></dt><dd class='lt5_d1' style='line-height:25px; vertical-align:middle; background-color:#fafafa;height:25px;' >&nbsp; &nbsp; 评论人："
                     + Util.GetSomeString(UsuWebData.GetUsername(rw["uid"].ToString()), 8) + "</a>" + "&nbsp; &nbsp; 评论时间： " + Util.GetDateDayWeekString(Convert.ToDateTime(rw["datatime"]).ToString("yyyy-MM-dd")) + "<span class='rt'></span></dd>"
                     + "<dd  style='padding:15px;color:red' class='lt5_d2'>&nbsp; &nbsp; " + HttpUtility.HtmlEncode(rw["Commendes"].ToString()) + "</dd></dl>");
                }
                webStr.Append("<div class=\"foot_page\" style='text-align:center;'>" + pageBar + "</div><br/>");
            }

            return webStr.ToString();
        }


        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
