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
            string admin = Util.GetCookie("admin");
            string adminId = Util.GetCookie("adminID");
            if (admin.Length == 0 || Util.GetStringToInt32(adminId) <= 0
                || Util.GetCookie("webkey") != Util.GetStringEncrypt(Util.GetStringMix(admin, adminId)))
            {
                Response.Redirect("~/admin/Index.aspx", true);
            }
            base.OnInit(e);
        }
    }
}
