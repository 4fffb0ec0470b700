/*
 * Looks up single values by id in the shop's tables and builds one HTML list of products, with
 * every id sent to SqlHelper as a parameter. Ids that arrive as strings become numbers through
 * Util.GetStringToInt32. Scalar results pass through Convert.ToString, which turns a null or
 * DBNull result into an empty string. GetClassName runs one query per level of the category tree,
 * and ECS_ShowPro writes a whole result set out as markup.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// 按编号取名称等小查询
    /// </summary>
    public class UsuWebData
    {
        /// <summary>
        /// 商品所属的分类编号（MT_Pro.pro_kind）
        /// </summary>
        public static string GetClassid(string proid)
        {
            // Text that is not an integer becomes 0 through GetStringToInt32, so "abc" is looked
            // up as pro_id 0 rather than raising an error.
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 pro_kind from MT_Pro where pro_id=@id",
                new SqlParameter("@id", Util.GetStringToInt32(proid))));
        }

        /// <summary>
        /// 商品类型名称（MT_type.typename）
        /// </summary>
        public static string GettypeName(string id)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 typename from MT_type where id=@id",
                new SqlParameter("@id", Util.GetStringToInt32(id))));
        }

        /// <summary>
        /// 会员等级名称（MT_grade.gradeName）
        /// </summary>
        public static string getlever(string gradeId)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 gradeName from MT_grade where id=@id",
                new SqlParameter("@id", Util.GetStringToInt32(gradeId))));
        }

        /// <summary>
        /// 分类及其各级上级，从顶级起，格式为 "编号,名称|编号,名称|..."
        /// </summary>
        public static string GetClassName(int id)
        {
            List<string> names = new List<string>();
            // Climbs from the given category through its parents. It stops when an id is 0 or
            // less, when no row is found, or after 50 levels, which bounds the loop if Parent_ID
            // values form a cycle.
            while (id > 0 && names.Count < 50)
            {
                int parentId = 0;
                using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1 Class_Name,Parent_ID from MT_Proclass where Class_ID=@id",
                    new SqlParameter("@id", id)))
                {
                    if (!dr.Read())
                    {
                        break;
                    }
                    // Inserting at the front puts the top level first: for category 12 under 3
                    // under 0, the list goes from "12,…" to "3,…|12,…", and the walk ends at
                    // parent 0.
                    names.Insert(0, id + "," + dr[0].ToString());
                    // The parent id is copied out so the reader is disposed before the next
                    // level's query; a non-numeric Parent_ID counts as 0 and ends the walk.
                    parentId = Util.GetStringToInt32(dr[1].ToString());
                }
                id = parentId;
            }
            return string.Join("|", names.ToArray());
        }

        /// <summary>
        /// 分类名称（MT_Proclass.Class_Name）
        /// </summary>
        public static string ClassName(int id)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 Class_Name from MT_Proclass where Class_ID=@id",
                new SqlParameter("@id", id)));
        }

        /// <summary>
        /// 品牌名称（MT_band.bandName）
        /// </summary>
        public static string getpinpainame(int id)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 bandName from MT_band where ID=@id",
                new SqlParameter("@id", id)));
        }

        /// <summary>
        /// 会员用户名（MT_User.u_Name）
        /// </summary>
        public static string GetUsername(string uid)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 u_Name from MT_User where u_ID=@id",
                new SqlParameter("@id", Util.GetStringToInt32(uid))));
        }

        /// <summary>
        /// 滚动广告组的名称（MT_webscrolladlist.scrollname）
        /// </summary>
        public static string GetScrollItemNameByID(int id)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar("select top 1 scrollname from MT_webscrolladlist where id=@id",
                new SqlParameter("@id", id)));
        }

        /// <summary>
        /// 最新的 count 个上架商品（isRecomm 为推荐标志）：图片（width×height）、名称（截取 titleLength 字）和会员价
        /// </summary>
        public static string ECS_ShowPro(int isRecomm, int count, int titleLength, int width, int height)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ul>");
            // Because count is an int, only a number is joined into the TOP clause. Only rows with
            // flag=1 and the given isRecomm are read, newest pro_id first.
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select top " + count + " pro_id,pro_kind,pro_type,pro_picpath,pro_vipprice from MT_Pro where flag=1 and isRecomm=@isRecomm order by pro_id desc",
                new SqlParameter("@isRecomm", isRecomm)))
            {
                while (dr.Read())
                {
                    string href = "/Product/ProInfo.aspx?id=" + dr[0].ToString() + "&classid=" + dr[1].ToString();
                    string title = HttpUtility.HtmlAttributeEncode(dr[2].ToString());
                    // Column pro_type serves as both the title attribute and the shown name. It
                    // and the picture path are attribute-encoded, and onerror swaps in a default
                    // image when the picture fails to load.
                    sb.Append("<li><a href='" + href + "' title='" + title + "' target='_blank'><img src='" + HttpUtility.HtmlAttributeEncode(dr[3].ToString()) + "' width='" + width + "' height='" + height + "' border='0' onerror=\"this.src='/Skins/image/47-47.jpg'\" /></a>");
                    // The visible name is cut to titleLength characters before HTML-encoding,
                    // while the title attribute keeps the full text.
                    sb.Append("<a href='" + href + "' title='" + title + "' target='_blank'>" + HttpUtility.HtmlEncode(Util.GetSomeString(dr[2].ToString(), titleLength)) + "</a>");
                    sb.Append("<strong>￥" + dr[4].ToString() + "</strong></li>");
                }
            }
            sb.Append("</ul>");
            return sb.ToString();
        }
    }
}
