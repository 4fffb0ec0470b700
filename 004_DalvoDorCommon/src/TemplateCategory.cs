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
        protected static char[] RemoeArray;
        private static readonly string templatePath;  
    }
}
