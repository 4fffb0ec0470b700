using System.IO;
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

        public static void WriteTextFile(string filepath, string fileContent,  bool appFile,
            Encoding textEncoding)
        {
            // Passes false third and the caller's appFile fourth.
            WriteTextFile(filepath, fileContent,false, appFile, textEncoding);
        }

        /// <summary>
        /// Writes fileContent to filepath in textEncoding: appended to the file when appFile is true,
        /// else in place of what it held; the file is left read-only when readOnly is true.
        /// </summary>
        public static void WriteTextFile(string filepath, string fileContent, bool readOnly, bool appFile,
            Encoding textEncoding)
        {
            if (File.Exists(filepath))
            {
                File.SetAttributes(filepath, FileAttributes.Normal);
            }
            using (StreamWriter writer = new StreamWriter(filepath, appFile, textEncoding ?? defaultEncoding))
            {
                writer.Write(fileContent);
            }
            if (readOnly)
            {
                File.SetAttributes(filepath, FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// Copies the file sourceFile to destFile; an existing destFile is replaced only when overwrite is true.
        /// </summary>
        public void CopyTo(string sourceFile, string destFile, bool overwrite)
        {
            File.Copy(sourceFile, destFile, overwrite);
        }

        /// <summary>
        /// Deletes the file at filepath, read-only or not; nothing happens when there is none.
        /// </summary>
        public void Delete(string filepath)
        {
            if (File.Exists(filepath))
            {
                File.SetAttributes(filepath, FileAttributes.Normal);
                File.Delete(filepath);
            }
        }
    }
}
