/*
 * Keeps the administrator accounts in MT_admin. Login checks a name and password against the
 * stored MD5 hash and the enabled flag, and returns the ID that GetAdministratorById can then
 * load. AddAdmin and Update store Password exactly as passed, so callers hash it the way Login
 * does. Each method runs one parameterized statement through SqlHelper and keeps no state.
 */
using System;
using System.Data.SqlClient;
using System.Web.Security;
using DalvoDor.DBUtility;
using DalvoDor.Model;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// 管理员（MT_admin）：登录验证与维护。
    /// 密码存为 FormsAuthentication.HashPasswordForStoringInConfigFile(密码, "MD5")；CX_Stat 为 1 的管理员可以登录，0 为已禁用。
    /// </summary>
    public class AdminManger
    {
        /// <summary>
        /// 登录验证：用户名与密码相符且未禁用时返回管理员 ID，否则返回 0
        /// </summary>
        public int Login(string username, string password)
        {
            // The password goes through Util.ClearUnSafeString before it is hashed, so a stored
            // hash matches only if it was made from the same cleaned text.
            string hash = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(password), "MD5");
            // A wrong name, a wrong password and a disabled account all give no row, so the caller
            // cannot tell them apart.
            object id = SqlHelper.ExecuteScalar("select ID from MT_admin where username=@username and Password=@Password and CX_Stat=1",
                new SqlParameter("@username", username), new SqlParameter("@Password", hash));
            // No row gives null and a NULL ID gives DBNull, and both become 0.
            return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
        }

        /// <summary>
        /// 读取一个管理员；不存在时各项为默认值
        /// </summary>
        public MT_admin GetAdministratorById(int id)
        {
            MT_admin model = new MT_admin();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select username,realName,Sex,Password,IsManyUserLogin,lastLoginIP from MT_admin where ID=@ID",
                new SqlParameter("@ID", id)))
            {
                if (dr.Read())
                {
                    model.username = Convert.ToString(dr["username"]);
                    model.realName = Convert.ToString(dr["realName"]);
                    model.Sex = Util.GetStringToInt32(Convert.ToString(dr["Sex"]));
                    model.Password = Convert.ToString(dr["Password"]);
                    // A NULL column reads as false instead of reaching Convert.ToBoolean, which
                    // would throw on DBNull.
                    model.IsManyUserLogin = dr["IsManyUserLogin"] != DBNull.Value && Convert.ToBoolean(dr["IsManyUserLogin"]);
                    model.lastLoginIP = Convert.ToString(dr["lastLoginIP"]);
                }
            }
            return model;
        }

        /// <summary>
        /// 添加管理员（可以登录，CX_Stat=1），返回新管理员的 ID，失败时为 -1
        /// </summary>
        public int AddAdmin(MT_admin model)
        {
            // Password is stored as passed and is not hashed here; unless it equals Login's MD5 of
            // the cleaned password, the new admin cannot log in.
            SqlParameter[] parms = {
                new SqlParameter("@username", model.username),
                new SqlParameter("@realName", model.realName),
                new SqlParameter("@Sex", model.Sex),
                new SqlParameter("@Password", model.Password),
                new SqlParameter("@IsManyUserLogin", model.IsManyUserLogin ? 1 : 0),
                new SqlParameter("@lastLoginIP", model.lastLoginIP) };
            // The batch inserts first, then select @@IDENTITY returns the identity just made on
            // this connection as a numeric value, which Convert.ToInt32 turns into the ID.
            object id = SqlHelper.ExecuteScalar("insert into MT_admin(username,realName,Sex,Password,IsManyUserLogin,lastLoginIP,CX_Stat) "
                + "values(@username,@realName,@Sex,@Password,@IsManyUserLogin,@lastLoginIP,1);select @@IDENTITY", parms);
            return id == null || id == DBNull.Value ? -1 : Convert.ToInt32(id);
        }

        /// <summary>
        /// 修改管理员的登录名、姓名、性别和密码，返回受影响的行数
        /// </summary>
        public int Update(int id, MT_admin model)
        {
            // IsManyUserLogin, lastLoginIP and CX_Stat stay unchanged, while Password is
            // overwritten as given, so pass the existing hash to keep it.
            SqlParameter[] parms = {
                new SqlParameter("@username", model.username),
                new SqlParameter("@realName", model.realName),
                new SqlParameter("@Sex", model.Sex),
                new SqlParameter("@Password", model.Password),
                new SqlParameter("@ID", id) };
            return SqlHelper.ExecuteNonQuery("update MT_admin set username=@username,realName=@realName,Sex=@Sex,Password=@Password where ID=@ID", parms);
        }

        /// <summary>
        /// 登录名是否已被使用
        /// </summary>
        public bool IsUserNameExists(string username)
        {
            // Every admin is counted, including disabled ones and the one being edited, so an
            // unchanged name checked during an edit is reported as taken.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("select count(ID) from MT_admin where username=@username",
                new SqlParameter("@username", username))) > 0;
        }
    }
}
