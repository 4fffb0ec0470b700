using System;
using System.Web.UI;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The base of the admin pages: it lets through only an administrator signed in by admin/Index
    /// (the cookies admin, adminID and webkey), and sends anyone else to the sign-in page.
    /// </summary>
    public class PageBase : Page
    {
        protected override void OnInit(EventArgs e)
        {
            if (!IsAdminSignedIn())
            {
                Response.Redirect("~/admin/Index.aspx", true);
            }
            base.OnInit(e);
        }

        /// <summary>Whether the request comes from an administrator signed in by admin/Index.</summary>
        public static bool IsAdminSignedIn()
        {
            string admin = Util.GetCookie("admin");
            string adminId = Util.GetCookie("adminID");
            return admin.Length > 0 && Util.GetStringToInt32(adminId) > 0
                && Util.GetCookie("webkey") == Util.GetStringEncrypt(Util.GetStringMix(admin, adminId));
        }
    }
}
