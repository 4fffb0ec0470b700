/*
 * Holds one MT_Article record with no logic: its channel and class, texts, counters, times, flags,
 * review state and three custom columns whose labels are stored on the channel.
 */
using System;

namespace DalvoDor.Model
{
    /// <summary>
    /// 信息（MT_Article）
    /// </summary>
    public class MT_Article
    {
        /// <summary>频道 ID</summary>
        public int channelID { get; set; }

        /// <summary>类别 ID</summary>
        public int classID { get; set; }

        /// <summary>
        /// title, subTitle, author, content and keyWord are free text, with no checks in this
        /// class.
        /// </summary>
        public string title { get; set; }

        public string subTitle { get; set; }

        public string author { get; set; }

        /// <summary>发布人</summary>
        public string inputer { get; set; }

        /// <summary>信息来源</summary>
        public string copyFrom { get; set; }

        /// <summary>信息链接</summary>
        public string linkUrl { get; set; }

        /// <summary>信息简介</summary>
        public string articleInstr { get; set; }

        public string content { get; set; }

        public string keyWord { get; set; }

        /// <summary>点击量</summary>
        public int hits { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset createTime or updateTime is DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime createTime { get; set; }

        public DateTime updateTime { get; set; }

        /// <summary>是否置顶</summary>
        public bool onTop { get; set; }

        /// <summary>是否推荐</summary>
        public bool elite { get; set; }

        /// <summary>1 显示（已审核），0 不显示</summary>
        public int stateNow { get; set; }

        /// <summary>自定义列 1..3，名称在 MT_InforChannel.CusCol1..3</summary>
        public string cusCol1 { get; set; }

        public string cusCol2 { get; set; }

        public string cusCol3 { get; set; }
    }
}
