using System;
using System.Web.UI;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The base of the member centre's pages and the cart: it reads the member signed in by User/Login
    /// (the cookies userid and username); a guest has none, and each page decides what a guest gets.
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
            base.OnInit(e);
        }
    }
}
