using System.Web;
using System.Web.UI;

namespace DalvoDor.Common
{
    /// <summary>
    /// Script messages: a browser alert, then (for the showAndGo forms) a move to another address.
    /// </summary>
    public class alert
    {
        private static string Script(string msg, string url)
        {
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');";
            if (url != null)
            {
                script += "location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';";
            }
            return script;
        }

        /// <summary>Writes the alert into the response at once.</summary>
        public static void show(string msg)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript'>" + Script(msg, null) + "</script>");
        }

        /// <summary>Writes the alert and the move to url into the response at once.</summary>
        public static void showAndGo(string msg, string url)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript'>" + Script(msg, url) + "</script>");
        }

        /// <summary>Moves to url.</summary>
        public static void GoHref(string url)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript'>location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
        }

        /// <summary>Registers the alert and the move to url as the page's start-up script.</summary>
        public static void showAndGoClientScript(string msg, string url, Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert", Script(msg, url), true);
        }
    }
}
