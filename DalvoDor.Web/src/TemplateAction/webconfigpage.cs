using System.Web;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Messages shown to the visitor from pages and handlers.
    /// </summary>
    public class webconfigpage
    {
        public static void Show_Msg(string msg)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');history.back();</script>");
        }

        /// <summary>Shows the message, then goes to url.</summary>
        public static void Show_Msg(string msg, string url)
        {
            HttpContext.Current.Response.Write("<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
        }
    }
}
