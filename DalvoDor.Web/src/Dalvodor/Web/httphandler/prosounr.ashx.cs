/*
 * HTTP handler that returns an HTML fragment listing exchangeable products from MT_Pro, meaning
 * those with score above 0 and flag 1, one page at a time. ProcessRequest builds the list only
 * when the request carries a Referer header; otherwise it redirects to the site root. getse pages
 * the rows through PageHelper using the page request value, writes one list item per product and
 * ends with the pager markup.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Data;
using DalvoDor.TemplateAction;
using DalvoDor.BLL;
using System.Text;
using DalvoDor.Common;
namespace DalvoDor.Web.httphandler
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    public class prosounr : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            if (context.Request.UrlReferrer != null)
            {
                context.Response.Write(this.getse());
            }
            else
            {
                context.Response.Redirect("/");
                context.Response.End();
            }
        }
        public string getse()
        {
            StringBuilder sb = new StringBuilder();
            string pagestr = string.Empty;//记录分页格式字符

            PageHelper ph = new PageHelper("pro_id", 9, HttpContext.Current.Request["page"]);//实例化分页对象
            DataTable Topro = new DataTable("sondroom");

            string strwhe = " score>0 and flag=1";

            // The fields are read below by index: 0 is pro_id, 1 is pro_type, 2 is pro_picpath, 3
            // is pro_vipprice and 4 is score.
            Topro = ph.PagerByKey("MT_Pro", "pro_id,pro_type,pro_picpath,pro_vipprice,score", 1, strwhe);
            pagestr = ph.PageTextNumember("?");
            sb.Append("<div class='mt'><h2>兑换专区</h2><div class='extra'></div></div><div class='mc list-h'><ul class='jifen clearfix'>");

            foreach (DataRow row in Topro.Rows)
            {
                // Each item links three times to the product page, and the class id is looked up
                // once per link, so each row makes three UsuWebData.GetClassid calls. The onerror
                // handler swaps in a fallback image when the picture fails to load, and the
                // visible title is cut with GetSomeString to 20.
                sb.Append("<li><a title='" + row[1].ToString() + "' target='_blank' href='/Product/ProInfo.aspx?id=" + row[0].ToString() + "&classid=" + UsuWebData.GetClassid(row[0].ToString()) + "'><img class='p-img' onerror=\"this.src='/Skins/image/47-47.jpg'\" src='" + row[2].ToString() + "'></a><p style='height: 40px; padding-top:15px; overflow: hidden;line-height:17px'><a style='font-size:12px;' title='" + row[1].ToString() + "' target='_blank' href='/Product/ProInfo.aspx?id=" + row[0].ToString() + "&classid=" + UsuWebData.GetClassid(row[0].ToString()) + "'>" + Util.GetSomeString(row[1].ToString(),20) + "</a></p><p><strong class=\"red\">￥" + row[3].ToString() + "</strong></p><p>仅需<strong class='red'>" + row[4].ToString() + "</strong>积分</p><p><a target='_blank' href='/Product/ProInfo.aspx?id=" + row[0].ToString() + "&classid=" + UsuWebData.GetClassid(row[0].ToString()) + "'><img src='/Images/btn_ck.jpg'></a></p></li>");
            }
            sb.Append("</ul></div><div class='Pagination'>" + pagestr + "</div>");
            return sb.ToString();
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
