using System.Text;
using System.Web.UI.WebControls;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// Helpers for the pages' input controls and texts, and the pictures of a slide ad.
    /// </summary>
    public class WebUtility
    {
        /// <summary>Makes the control drop the unsafe characters (Util.UnSafeSymbol) when it loses the focus.</summary>
        public static void WebControlOnblur(WebControl control)
        {
            control.Attributes["onblur"] = "this.value=this.value.replace(/[" + Util.UnSafeSymbol + "]/g,'')";
        }

        /// <summary>The text, trimmed, cut to maxLength characters and without unsafe characters.</summary>
        public static string InputText(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            text = text.Trim();
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            return Util.ClearUnSafeString(text);
        }

        /// <summary>The text cut to length characters, with "..." where it was cut.</summary>
        public static string GetLenghtAll(string text, int length)
        {
            return text.Length > length ? text.Substring(0, length) + "..." : text;
        }

        /// <summary>The pictures of the slide ad adid (MT_webadvscroll), as img tags.</summary>
        public static string GetImgagesNews(int adid)
        {
            StringBuilder sb = new StringBuilder();
            using (System.Data.SqlClient.SqlDataReader dr = SqlHelper.ExecuteReader("select adpicpath from MT_webadvscroll where adid=@adid order by id",
                new System.Data.SqlClient.SqlParameter("@adid", adid)))
            {
                while (dr.Read())
                {
                    sb.Append("<img src='/" + dr[0].ToString().TrimStart('/') + "' border='0' />");
                }
            }
            return sb.ToString();
        }
    }
}
