/*
 * Writes and removes rows of the back-office login log through SqlHelper's default connection,
 * passing every value as a SQL parameter.
 */
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 后台登录日志（MT_loginlog）
    /// </summary>
    public class MT_loginLog
    {
        /// <summary>
        /// 记一次登录（时间为当前时间），返回受影响的行数
        /// </summary>
        public int Add(Model.MT_loginLog model)
        {
            SqlParameter[] parms = {
                new SqlParameter("@userName", model.userName),
                new SqlParameter("@loginIP", model.loginIP),
                new SqlParameter("@loginResult", model.loginResult),
                new SqlParameter("@tryPWD", model.tryPWD) };
            // loginTime comes from getdate() on the database server, so it follows that server's
            // clock; the result is 1 when the row is inserted.
            return SqlHelper.ExecuteNonQuery("insert into MT_loginlog(userName,loginIP,loginResult,tryPWD,loginTime) values(@userName,@loginIP,@loginResult,@tryPWD,getdate())", parms);
        }

        /// <summary>
        /// 删除一条日志
        /// </summary>
        public int Delete(int id)
        {
            // Returns 0 when no row has that ID.
            return SqlHelper.ExecuteNonQuery("delete from MT_loginlog where ID=@ID", new SqlParameter("@ID", id));
        }
    }
}
