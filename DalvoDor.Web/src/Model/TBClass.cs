/*
 * Holds one row of the Class table, a category inside a channel that points to its parent through
 * Parent_ID, and it has no logic of its own.
 */
namespace DalvoDor.Model
{
    /// <summary>
    /// 频道类别（Class 表的一行）
    /// </summary>
    public class TBClass
    {
        public int Class_ID { get; set; }

        /// <summary>所属频道（MT_InforChannel.MT_ID）</summary>
        public int Channel_ID { get; set; }

        /// <summary>父类别，0 为顶级</summary>
        public int Parent_ID { get; set; }

        public string Class_Name { get; set; }

        public string Class_Des { get; set; }

        /// <summary>层级，顶级为 1</summary>
        public int Class_Depth { get; set; }
    }
}
