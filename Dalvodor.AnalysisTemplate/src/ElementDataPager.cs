/*
 * Holds paging settings for a page element: the page size set by the constructor, and a link and a
 * total that only the setters fill.
 */
using System.Web.Hosting;
using Dalvodor.Common;
using Dalvodor.Entity;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 页面元素
    /// </summary>
    public class ElementDataPager
    {
        private int pagesize;
        private string pagelink;
        /// <summary>
        /// The total is kept as a string, not a number, and stays null until Count is set.
        /// </summary>
        private string count;
        #region ElementDataPager
        /// <summary>
        /// 初始化
        /// </summary>
        public ElementDataPager(int pagesizeobj)
        {
            this.pagesize = pagesizeobj;
        }
        /// <summary>
        /// 每页数量
        /// </summary>
        public int Pagesize
        {
            set { pagesize = value; }
        }
        /// <summary>
        /// 连接
        /// </summary>
        public string Pagelink
        {
            set { pagelink = value; }
        }
        /// <summary>
        /// 总数
        /// </summary>
        public string Count
        {
            set { count = value; }
        }
        #endregion
    }
}
