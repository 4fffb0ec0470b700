/*
 * Keeps the state of a recruitment list page: class and area links, the child class list, whether
 * the class and area are at their defaults, the search keyword, and the requested class, area and
 * city ids. ZhaoClass holds one class as a name and id pair for that list. All values are set
 * through write-only properties or, for ZhaoClass, its constructor.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using Dalvodor.Identity;
using System.Web.Hosting;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 人才招聘列表
    /// </summary>
    public class ZhaoList
    {
        //分类和地区连接
        private string getclasslink;
        private string getareachildlist;
        private string getarealink;
        //分类列表
        private IList<ZhaoClass> childclasslist;
        //当前分类状态，是否为默认
        private bool isdefclass;
        private bool isdefarea;
        //当前搜索关键词
        private string nowsearchkey;
        //当前分类ID
        private int reqsearchclassid;
        /// <summary>
        /// The ids are ints, so an unset one reads 0, while unset strings are null.
        /// </summary>
        private int reqsearchareaid;
        private int reqsearchcityid;

        #region ZhaoList
        public string Getclasslink
        {
            set { getclasslink = value; }
        }
        public string Getareachildlist
        {
            set { getareachildlist = value; }
        }
        public string Getarealink
        {
            set { getarealink = value; }
        }
        public IList<ZhaoClass> Childclasslist 
        {
            set { childclasslist = value; }
        }
        public bool Isdefclass { set { isdefclass = value; } }
        public bool Isdefarea { set { isdefarea = value; } }
        public string Nowsearchkey { set { nowsearchkey = value; } }
        public int Reqsearchclassid { set { reqsearchclassid = value; } }
        public int Reqsearchareaid { set { reqsearchareaid = value; } }
        public int Reqsearchcityid { set { reqsearchcityid = value; } }
        #endregion
    }
    /// <summary>
    /// 分类
    /// </summary>
    public class ZhaoClass
    {
        private string classname;
        private string classid;
        /// <summary>
        /// The arguments come name first, then id, although the id field is assigned first.
        /// </summary>
        public ZhaoClass(string cname, string cid)
        {
            this.classid = cid;
            this.classname = cname;
        }
        public string Classname { set { classname = value; } }
        public string Classid { set { classid = value; } }
    }
}
