/*
 * Inserts and deletes rows of MT_Link. Add copies the six fields of a Model.MT_Link into a single
 * insert and returns the new key, read back in the same batch.
 */
using System;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 友情链接（MT_Link）
    /// </summary>
    public class MT_Link
    {
        /// <summary>
        /// 添加链接，返回新链接的 MT_LinkID
        /// </summary>
        public int Add(Model.MT_Link model)
        {
            SqlParameter[] parms = {
                new SqlParameter("@MT_WebName", model.MT_WebName),
                new SqlParameter("@MT_Http", model.MT_Http),
                new SqlParameter("@MT_Type", model.MT_Type),
                new SqlParameter("@MT_Pic", model.MT_Pic),
                new SqlParameter("@MT_Order", model.MT_Order),
                new SqlParameter("@MT_ZhanZhang", model.MT_ZhanZhang) };
            // The select @@IDENTITY after the insert returns the identity value just created,
            // which becomes the new MT_LinkID.
            object id = SqlHelper.ExecuteScalar("insert into MT_Link(MT_WebName,MT_Http,MT_Type,MT_Pic,MT_Order,MT_ZhanZhang) "
                + "values(@MT_WebName,@MT_Http,@MT_Type,@MT_Pic,@MT_Order,@MT_ZhanZhang);select @@IDENTITY", parms);
            return Convert.ToInt32(id);
        }

        /// <summary>
        /// 删除一个链接
        /// </summary>
        public int Delete(int id)
        {
            // Returns the number of rows deleted: 1 when the link existed and 0 otherwise.
            return SqlHelper.ExecuteNonQuery("delete from MT_Link where MT_LinkID=@MT_LinkID", new SqlParameter("@MT_LinkID", id));
        }
    }
}
