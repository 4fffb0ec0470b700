using System.Text;

namespace DalvoDor.Common
{
    public partial class FileAccessHelper
    {
        /// <summary>
        /// Shared UTF-8 encoding for this helper's text writes; static, so every caller in the
        /// process sees the same instance.
        /// </summary>
        static System.Text.Encoding defaultEncoding = System.Text.Encoding.UTF8;

        public static void WriteTextFile(string filepath, string fileContent,
  System.Text.Encoding textEncoding)
        {
            // Forwards to the five-argument overload with the third argument false and the fourth
            // true.
            WriteTextFile(filepath, fileContent, false, true, textEncoding);
        }

        public static void WriteTextFile(string filepath, string fileConetent,  bool appFile,
            Encoding textEncoding)
        {
            // Passes false third and the caller's appFile fourth.
            WriteTextFile(filepath, fileConetent,false, appFile, textEncoding);
        }

    }
}
