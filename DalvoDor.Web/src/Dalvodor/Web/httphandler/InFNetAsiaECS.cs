using System;
using System.Data.SqlClient;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;

namespace Dalvodor.Common
{
    /// <summary>
    /// The start-up that the random-code handler's static constructor runs once per application domain:
    /// it makes the random source that the handler draws its codes from.
    /// </summary>
    public static class InFNetAsiaECS
    {
        private const string Characters = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private static Random random;

        public static void Startup()
        {
            random = new Random();
        }

        /// <summary>A code of length characters, letters and digits that are hard to confuse.</summary>
        public static string NextCode(int length)
        {
            char[] code = new char[length];
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    code[i] = Characters[random.Next(Characters.Length)];
                }
            }
            return new string(code);
        }

        /// <summary>Keeps the code on the server under a new random key in place of the code kept under oldKey, and gives
        /// back the key, which is all the browser's cookie holds.</summary>
        public static string KeepCode(string oldKey, string code)
        {
            string key = Guid.NewGuid().ToString("N");
            SqlHelper.ExecuteNonQuery("delete from MT_VCode where vc_Key=@old", new SqlParameter("@old", oldKey ?? string.Empty));
            SqlHelper.ExecuteNonQuery("insert into MT_VCode(vc_Key,vc_Code) values(@key,@code)", new SqlParameter("@key", key), new SqlParameter("@code", code));
            return key;
        }

        /// <summary>The code shown for the key in the cookie cookieName, good for one comparison: it is forgotten as it is
        /// read. Empty when there is none.</summary>
        public static string TakeCode(string cookieName)
        {
            SqlParameter key = new SqlParameter("@key", Util.GetCookie(cookieName));
            string code = Convert.ToString(SqlHelper.ExecuteScalar("select vc_Code from MT_VCode where vc_Key=@key", key));
            SqlHelper.ExecuteNonQuery("delete from MT_VCode where vc_Key=@key", new SqlParameter("@key", key.Value));
            return code;
        }
    }
}
