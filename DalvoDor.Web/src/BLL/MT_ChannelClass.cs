/*
 * Maintains category trees in the Class table, one channel at a time. Adding or moving a category
 * only sets Parent_ID and a provisional Class_Order. RebuildTree then recomputes Class_Path,
 * Class_Depth and Class_Order for the whole channel from Parent_ID. It walks the tree depth first
 * with an explicit stack and numbers the categories in pre-order. So sorting by Class_Order, as
 * SelectChannelClass_Readerlist does, lists each parent followed by its whole subtree. The delete
 * methods refuse categories that still have children, and each method has its own integer result
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DalvoDor.DBUtility;
using DalvoDor.Model;
using DalvoDor.TemplateAction;

namespace DalvoDor.BLL
{
    /// <summary>
    /// 频道类别（Class 表）与商品类别（MT_Proclass）的维护。
    /// 类别成树：Parent_ID 为父类别（0 为顶级），Class_Path 为自顶级到本类别的 ID 链（如 "1|5"），
    /// Class_Depth 为层级（顶级为 1），Class_Order 为整棵树先序排列的序号，按它排序即按树显示。
    /// </summary>
    public class MT_ChannelClass
    {
        /// <summary>
        /// 一个类别的信息；类别不存在时各项为默认值
        /// </summary>
        public TBClass GetSingleClassInfo(string classId)
        {
            // Created before the query, so an unknown id returns default values, for example
            // Class_ID 0.
            TBClass model = new TBClass();
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select Class_ID,Channel_ID,Parent_ID,Class_Name,Class_Des,Class_Depth from Class where Class_ID=@Class_ID",
                new SqlParameter("@Class_ID", Util.GetStringToInt32(classId))))
            {
                if (dr.Read())
                {
                    model.Class_ID = Convert.ToInt32(dr["Class_ID"]);
                    model.Channel_ID = Util.GetStringToInt32(Convert.ToString(dr["Channel_ID"]));
                    model.Parent_ID = Util.GetStringToInt32(Convert.ToString(dr["Parent_ID"]));
                    model.Class_Name = Convert.ToString(dr["Class_Name"]);
                    model.Class_Des = Convert.ToString(dr["Class_Des"]);
                    model.Class_Depth = Util.GetStringToInt32(Convert.ToString(dr["Class_Depth"]));
                }
            }
            return model;
        }

        /// <summary>
        /// 频道的全部类别，按树排列：Class_ID, Class_Name, Class_Depth, Parent_ID, Class_Path。读完后请关闭
        /// </summary>
        public SqlDataReader SelectChannelClass_Readerlist(string channelId)
        {
            // The caller owns the open reader. BindDropDownList_Class disposes the one it is
            // given.
            return SqlHelper.ExecuteReader("select Class_ID,Class_Name,Class_Depth,Parent_ID,Class_Path from Class where Channel_ID=@Channel_ID order by Class_Order",
                new SqlParameter("@Channel_ID", Util.GetStringToInt32(channelId)));
        }

        /// <summary>
        /// 用 SelectChannelClass_Readerlist 的结果填充父类别下拉菜单：首项为“顶级类别”(0)，其后按层级缩进；读完后关闭 dr
        /// </summary>
        public void BindDropDownList_Class(string channelId, DropDownList dlist, SqlDataReader dr)
        {
            // Clearing first keeps a repeated bind, such as on a postback, from adding the items
            // twice.
            dlist.Items.Clear();
            // The value "0" matches Parent_ID 0, which the add and move methods treat as top
            // level.
            dlist.Items.Add(new ListItem("顶级类别", "0"));
            // The using block disposes the reader passed in, so it can't be read again after this
            // call. channelId isn't used.
            using (dr)
            {
                while (dr.Read())
                {
                    string indent = string.Empty;
                    // Depth 1 gets no indent and depth 3 gets two full-width spaces before the ┝
                    // mark.
                    for (int i = 1; i < Convert.ToInt32(dr["Class_Depth"]); i++)
                    {
                        indent += "　";
                    }
                    dlist.Items.Add(new ListItem(indent + "┝" + dr["Class_Name"].ToString(), dr["Class_ID"].ToString()));
                }
            }
        }

        /// <summary>
        /// 添加类别，排在同级类别之后（classOrder 大于 0 时按它在同级中排序）。返回新类别的 ID，失败（父类别不在该频道）时为 0
        /// </summary>
        public int AddChannelClass(string className, int parentId, string classDes, int channelId, int classOrder)
        {
            // This stops a category from being placed under a parent in another channel. A missing
            // parent gives -1 from GetClassChannel, so it is rejected too.
            if (parentId != 0 && GetClassChannel(parentId) != channelId)
            {
                return 0;
            }
            // Without an explicit order, max + 1 sorts the new category after every existing one
            // in the channel. After RebuildTree, that makes it the last child of its parent.
            int order = classOrder > 0 ? classOrder : NextOrder(channelId);
            SqlParameter[] parms = {
                new SqlParameter("@Class_Name", className),
                new SqlParameter("@Class_Des", classDes),
                new SqlParameter("@Parent_ID", parentId),
                new SqlParameter("@Channel_ID", channelId),
                new SqlParameter("@Class_Order", order) };
            // Depth 1 and an empty path are only placeholders, which the rebuild below overwrites.
            // The trailing select @@IDENTITY returns the new key from the same batch.
            int id = Convert.ToInt32(SqlHelper.ExecuteScalar("insert into Class(Class_Name,Class_Des,Parent_ID,Channel_ID,Class_Order,Class_Depth,Class_Path) "
                + "values(@Class_Name,@Class_Des,@Parent_ID,@Channel_ID,@Class_Order,1,'');select @@IDENTITY", parms));
            // This must run after the insert so the new row gets its real path, depth and
            // pre-order position.
            RebuildTree(channelId);
            return id;
        }

        /// <summary>
        /// 修改类别的名称和描述。成功返回 0，否则 1
        /// </summary>
        public int UpdateChannelClassDetail(string classId, string className, string classDes)
        {
            SqlParameter[] parms = {
                new SqlParameter("@Class_Name", className),
                new SqlParameter("@Class_Des", classDes),
                new SqlParameter("@Class_ID", Util.GetStringToInt32(classId)) };
            // The result codes are inverted: 0 when a row was updated and 1 when no class had that
            // id.
            return SqlHelper.ExecuteNonQuery("update Class set Class_Name=@Class_Name,Class_Des=@Class_Des where Class_ID=@Class_ID", parms) > 0 ? 0 : 1;
        }

        /// <summary>
        /// 把类别（连同其子类别）移到 parentId 之下（0 为顶级），排在新的同级类别之后。
        /// 成功返回 0；目标是它自己或它的子孙类别时返回 2；其他失败返回 1
        /// </summary>
        public int UpdateChannelClassSimple(string classId, string parentId, string channelId)
        {
            int id = Util.GetStringToInt32(classId);
            int parent = Util.GetStringToInt32(parentId);
            int channel = Util.GetStringToInt32(channelId);
            // The class must exist in the given channel. A missing class gives -1 and so returns
            // 1.
            if (GetClassChannel(id) != channel)
            {
                return 1;
            }
            if (parent != 0)
            {
                // The path is fetched only within the same channel, so a parent in another channel
                // gives null and returns 1.
                object path = SqlHelper.ExecuteScalar("select Class_Path from Class where Class_ID=@Class_ID and Channel_ID=@Channel_ID",
                    new SqlParameter("@Class_ID", parent), new SqlParameter("@Channel_ID", channel));
                if (path == null)
                {
                    return 1;
                }
                // Class_Path lists ids from the top down to the parent itself. If it contains id,
                // the target is the class or one of its descendants, and the move would create a
                // cycle. The "|" padding keeps partial ids from matching: id 5 isn't found in
                // "|1|15|".
                if (parent == id || ("|" + Convert.ToString(path) + "|").Contains("|" + id + "|"))
                {
                    return 2;
                }
            }
            SqlParameter[] parms = {
                new SqlParameter("@Parent_ID", parent),
                new SqlParameter("@Class_Order", NextOrder(channel)),
                new SqlParameter("@Class_ID", id) };
            if (SqlHelper.ExecuteNonQuery("update Class set Parent_ID=@Parent_ID,Class_Order=@Class_Order where Class_ID=@Class_ID", parms) == 0)
            {
                return 1;
            }
            // This runs only after a successful update, so the paths and depths of the moved
            // subtree are recomputed.
            RebuildTree(channel);
            return 0;
        }

        /// <summary>
        /// 删除频道类别及属于它的信息（MT_Article、MT_about）。成功返回 0；有子类别时不删除，返回 1；其他失败返回 2
        /// </summary>
        public int DeleteChannelClass(string classId)
        {
            SqlParameter id = new SqlParameter("@Class_ID", Util.GetStringToInt32(classId));
            // The first parameter object goes to this command. The later statements get copies
            // from Copy, because ADO.NET won't add one SqlParameter to a second command's
            // collection.
            if (Convert.ToInt32(SqlHelper.ExecuteScalar("select count(Class_ID) from Class where Parent_ID=@Class_ID", id)) > 0)
            {
                return 1;
            }
            // Items in MT_Article and MT_about are removed first. Their counts aren't checked, and
            // the result reflects only the delete from Class.
            SqlHelper.ExecuteNonQuery("delete from MT_Article where classID=@Class_ID", Copy(id));
            SqlHelper.ExecuteNonQuery("delete from MT_about where classID=@Class_ID", Copy(id));
            return SqlHelper.ExecuteNonQuery("delete from Class where Class_ID=@Class_ID", Copy(id)) > 0 ? 0 : 2;
        }

        /// <summary>
        /// 删除商品类别（MT_Proclass：商品频道 5 在 Class 表中的类别）。成功返回 0；有子类别时不删除，返回 1；其他失败返回 2
        /// </summary>
        public int DeleteProClass(string classId)
        {
            SqlParameter id = new SqlParameter("@Class_ID", Util.GetStringToInt32(classId));
            // Children are counted in MT_Proclass, but the row is removed from Class with
            // Channel_ID limited to 5. An id from another channel deletes nothing and returns 2.
            if (Convert.ToInt32(SqlHelper.ExecuteScalar("select count(Class_ID) from MT_Proclass where Parent_ID=@Class_ID", id)) > 0)
            {
                return 1;
            }
            return SqlHelper.ExecuteNonQuery("delete from Class where Class_ID=@Class_ID and Channel_ID=5", Copy(id)) > 0 ? 0 : 2;
        }

        /// <summary>类别所在的频道，类别不存在时为 -1</summary>
        private static int GetClassChannel(int classId)
        {
            object channel = SqlHelper.ExecuteScalar("select Channel_ID from Class where Class_ID=@Class_ID", new SqlParameter("@Class_ID", classId));
            // Null means no such class and DBNull means an empty Channel_ID. Both map to -1, which
            // no channel check accepts.
            return channel == null || channel == DBNull.Value ? -1 : Convert.ToInt32(channel);
        }

        private static int NextOrder(int channelId)
        {
            // isnull makes the first order in an empty channel 1, not null.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("select isnull(max(Class_Order),0)+1 from Class where Channel_ID=@Channel_ID",
                new SqlParameter("@Channel_ID", channelId)));
        }

        private static SqlParameter Copy(SqlParameter p)
        {
            // Builds a new parameter with the same name and value, so each command gets its own
            // instance.
            return new SqlParameter(p.ParameterName, p.Value);
        }

        /// <summary>
        /// 由 Parent_ID 重算频道内各类别的 Class_Path、Class_Depth 与 Class_Order（同级按原 Class_Order 排）。
        /// 父类别不在该频道的类别当作顶级
        /// </summary>
        private static void RebuildTree(int channelId)
        {
            // Sorting by the old Class_Order, then Class_ID, keeps siblings in their earlier
            // relative order, with ties broken by id.
            DataTable dt = SqlHelper.ExecuteDataTable("select Class_ID,Parent_ID from Class where Channel_ID=@Channel_ID order by Class_Order,Class_ID",
                new SqlParameter("@Channel_ID", channelId));
            // All ids are collected first so the next loop can tell whether a row's parent is in
            // this channel.
            HashSet<int> ids = new HashSet<int>();
            foreach (DataRow row in dt.Rows)
            {
                ids.Add(Convert.ToInt32(row["Class_ID"]));
            }
            Dictionary<int, List<int>> children = new Dictionary<int, List<int>>();
            foreach (DataRow row in dt.Rows)
            {
                int parent = row["Parent_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["Parent_ID"]);
                // A parent that is missing or in another channel is treated as top level, so such
                // rows are still numbered.
                if (!ids.Contains(parent))
                {
                    parent = 0;
                }
                if (!children.ContainsKey(parent))
                {
                    children[parent] = new List<int>();
                }
                children[parent].Add(Convert.ToInt32(row["Class_ID"]));
            }
            int order = 0;
            Stack<KeyValuePair<int, string>> stack = new Stack<KeyValuePair<int, string>>();
            // Seeds the stack with the top-level categories under key 0, each with an empty parent
            // path.
            PushChildren(stack, children, 0, string.Empty);
            while (stack.Count > 0)
            {
                KeyValuePair<int, string> node = stack.Pop();
                int id = node.Key;
                // For example, top category 1 gets path "1" and depth 1, and its child 5 gets
                // "1|5" and depth 2. Depth is the number of ids in the path.
                string path = node.Value.Length == 0 ? id.ToString() : node.Value + "|" + id;
                // Counts every visited node in visit order, so the first top-level category gets
                // 1.
                order++;
                SqlParameter[] parms = {
                    new SqlParameter("@Class_Order", order),
                    new SqlParameter("@Class_Path", path),
                    new SqlParameter("@Class_Depth", path.Split('|').Length),
                    new SqlParameter("@Class_ID", id) };
                SqlHelper.ExecuteNonQuery("update Class set Class_Order=@Class_Order,Class_Path=@Class_Path,Class_Depth=@Class_Depth where Class_ID=@Class_ID", parms);
                // Children are pushed after their parent is written, so they come off the stack
                // before the parent's later siblings. That gives a depth-first pre-order.
                PushChildren(stack, children, id, path);
            }
        }

        private static void PushChildren(Stack<KeyValuePair<int, string>> stack, Dictionary<int, List<int>> children, int parent, string parentPath)
        {
            List<int> list;
            if (children.TryGetValue(parent, out list))
            {
                // Pushing in reverse makes the first child in the list come off the stack first.
                // For example, children [3, 7] are pushed as 7 then 3, so 3 is numbered before 7.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    stack.Push(new KeyValuePair<int, string>(list[i], parentPath));
                }
            }
        }
    }
}
