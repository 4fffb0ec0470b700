using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Dalvodor.Common;

namespace Dalvodor.Web.httphandler
{
    /// <summary>
    /// The random-code picture of the sign-in and registration forms: it draws a new code, keeps it on the server and
    /// puts its key in the cookies that the logins look it up by (CheckCode for admin/Index, ULVCode for the member
    /// login, registration and comments).
    /// </summary>
    public partial class dalvodorwebrandomcode_web
    {
        public void ProcessRequest(HttpContext context)
        {
            string code = InFNetAsiaECS.NextCode(4);
            string key = InFNetAsiaECS.KeepCode(DalvoDor.TemplateAction.Util.GetCookie("ULVCode"), code);
            foreach (string name in new string[] { "CheckCode", "ULVCode" })
            {
                HttpCookie cookie = new HttpCookie(name, key);
                cookie.Path = "/";
                context.Response.Cookies.Set(cookie);
            }
            using (Bitmap image = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
                image.Save(stream, ImageFormat.Png);
                context.Response.Cache.SetNoStore();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(stream.ToArray());
            }
        }
    }
}
