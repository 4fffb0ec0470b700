namespace DalvoDor.Model
{
    /// <summary>
    /// 友情链接（MT_Link）
    /// </summary>
    public class MT_Link
    {
        /// <summary>网站名称</summary>
        public string MT_WebName { get; set; }

        /// <summary>网址</summary>
        public string MT_Http { get; set; }

        /// <summary>1 图片链接，0 文字链接</summary>
        public int MT_Type { get; set; }

        /// <summary>标志图片</summary>
        public string MT_Pic { get; set; }

        /// <summary>排序</summary>
        public int MT_Order { get; set; }

        /// <summary>站长</summary>
        public string MT_ZhanZhang { get; set; }
    }
}
