/*
 * Saves one posted image under a folder of the site. UploadPicFile checks the extension and size,
 * builds a name from time and a random number, creates the folder if needed, and returns the
 * site-relative path or an "error" message. UploadPicFileLong calls it and adds a leading slash on
 * success.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace DalvoDor.DBUtility
{
    /// <summary>
    /// 上传图片：保存到网站根目录下的指定文件夹，文件名由前缀、时间和随机数组成。
    /// 失败时返回含 "error" 的说明文字。
    /// </summary>
    public class UploadFile
    {
        /// <summary>
        /// 广告图片的最大尺寸（KB）
        /// </summary>
        public const int AdMaxSize = 500;
        /// <summary>
        /// 网站标志图片的最大尺寸（KB）
        /// </summary>
        public const int PrintMaxSize = 500;

        private static readonly string[] PicExtensions = { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };
        private static readonly Random random = new Random();

        /// <summary>
        /// 保存上传的图片到 folder（相对网站根目录），返回相对网站根目录的路径，如 "AdPic/ad20240101120000123456.jpg"
        /// </summary>
        public static string UploadPicFile(FileUpload fileUpload, string folder, string prefix, int maxSize)
        {
            // Lower-cased so ".JPG" passes; with no file chosen the extension is empty, and the
            // format error is returned.
            string ext = Path.GetExtension(fileUpload.FileName).ToLowerInvariant();
            if (Array.IndexOf(PicExtensions, ext) == -1)
            {
                return "error: 只能上传 jpg、jpeg、gif、png、bmp 格式的图片";
            }
            // maxSize is in KB, e.g. 500 allows up to 512000 bytes.
            if (fileUpload.PostedFile.ContentLength > maxSize * 1024)
            {
                return "error: 图片不能超过 " + maxSize + "KB";
            }
            string dir = folder.Trim('/', '\\');
            string fileName;
            // Random is not thread-safe, hence the lock on one shared instance. The name is the
            // prefix, 17 time digits, a number from 1000 to 9999 and the extension.
            lock (random)
            {
                fileName = prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + random.Next(1000, 10000) + ext;
            }
            string physicalDir = HttpContext.Current.Server.MapPath("~/" + dir);
            Directory.CreateDirectory(physicalDir);
            fileUpload.SaveAs(Path.Combine(physicalDir, fileName));
            return dir + "/" + fileName;
        }

        /// <summary>
        /// 同 UploadPicFile，返回以 "/" 开头的网站路径，如 "/Images/Logo20240101120000123456.gif"
        /// </summary>
        public static string UploadPicFileLong(FileUpload fileUpload, string folder, string prefix, int maxSize)
        {
            string path = UploadPicFile(fileUpload, folder, prefix, maxSize);
            // folder and prefix must not contain "error", or a successful path is passed back
            // without its leading slash.
            if (path.IndexOf("error") != -1)
            {
                return path;
            }
            return "/" + path;
        }
    }
}
