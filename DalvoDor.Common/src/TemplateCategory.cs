using System;
using System.Data;
using System.IO;
using System.Web;

namespace DalvoDor.Common
{
    /// <summary>
    /// Icon sources start with "../Image/", so browsers resolve them relative to the listing page's
    /// folder, one level above.
    /// </summary>
    public class TemplateCategory
    {
        /// <summary>
        /// 目录图标
        /// </summary>
        const string prefix = "<img src='../Image/floder.jpg' width='18px' height='15px' border='0' />";
        /// <summary>
        /// 文件图标
        /// </summary>
        const string filefix = "<img src='../Image/fileBak.jpg' width='15px' height='15px' border='0'/>";
        /// <summary>
        /// 文件大小单位
        /// </summary>
        const string fileUnit = "<font color='gray'>KB</font>";        
        private static string fullpath;
        protected static char[] RemoveArray;
        private static readonly string templatePath;  

        static TemplateCategory()
        {
            // Backups live in the site's App_Data; dirPath values are taken relative to it.
            templatePath = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            RemoveArray = new char[] { '/', '\\', '.', ' ' };
        }

        /// <summary>
        /// Lists the sub-folders and the backup files (*.bak) of the folder dirPath, one row each:
        /// Name is the icon followed by the name (the name is what follows the last '&gt;'), Size the
        /// size in KB with its unit (empty for folders), LastWriteTime the time of the last change.
        /// </summary>
        public static DataTable GetCategorysAndFile(string dirPath)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Size", typeof(string));
            dt.Columns.Add("LastWriteTime", typeof(DateTime));
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            if (!dir.Exists)
            {
                return dt;
            }
            foreach (DirectoryInfo sub in dir.GetDirectories())
            {
                dt.Rows.Add(prefix + sub.Name, string.Empty, sub.LastWriteTime);
            }
            foreach (FileInfo file in dir.GetFiles("*.bak"))
            {
                dt.Rows.Add(filefix + file.Name, Math.Round(file.Length / 1024.0, 2).ToString("0.00") + " " + fileUnit, file.LastWriteTime);
            }
            return dt;
        }

        /// <summary>
        /// Deletes the file, or the folder with all it holds, at path; false when there is neither.
        /// </summary>
        public static bool Delete(string path)
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
                return true;
            }
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The physical path of the folder dirPath ("a/b" or "a\b"), taken under App_Data; ".." parts
        /// and leading or trailing separators and dots are dropped, so it never leaves App_Data.
        /// </summary>
        public static string TraversingCategorys(string dirPath)
        {
            string path = templatePath;
            if (string.IsNullOrEmpty(dirPath))
            {
                return path;
            }
            foreach (string part in dirPath.Split('/', '\\'))
            {
                string name = part.Trim(RemoveArray);
                if (name.Length > 0)
                {
                    path = Path.Combine(path, name);
                }
            }
            return path;
        }
    }
}
