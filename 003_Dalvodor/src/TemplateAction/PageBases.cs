using System;
using System.Web.UI;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The base of the member centre's pages: it lets through only a member signed in by User/Login
    /// (the cookies userid and username), and sends anyone else to the member sign-in page.
    /// </summary>
    public class PageBases : Page
    {
        /// <summary>The signed-in member's ID, as the cookie holds it.</summary>
        protected string userID = string.Empty;

        protected int userid;

        /// <summary>The signed-in member's name.</summary>
        protected string userName = string.Empty;

        /// <summary>The ID of the site's settings row (MT_Config).</summary>
        protected int webid = 1;

        protected override void OnInit(EventArgs e)
        {
            userID = Util.GetCookie("userid");
            userid = Util.GetStringToInt32(userID);
            userName = Util.GetDecryptString(Util.GetCookie("username"));
            if (userid <= 0 || userName.Length == 0)
            {
                Response.Redirect("/login/Login.html?url=" + Server.UrlEncode(Request.RawUrl), true);
            }
            base.OnInit(e);
        }
    }
}
