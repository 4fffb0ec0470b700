/*
 * Keeps the state of a news list page: the searched class id and keyword, plus the parent class
 * list, class name and child class list, all as strings that only the setters fill.
 */
using System.Data.SqlClient;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 资讯列表
    /// </summary>
    public class NewsList
    {
        //搜索参数(当前已搜索)
        private string nownewssearchclassid;
        private string nownewssearchkey;
        //过程参数(加载税局生成)
        private string parentclasslist;
        /// <summary>
        /// The class name and both class lists are plain strings, not collections.
        /// </summary>
        private string newsclassname;
        private string childclasslist;
        
        #region NewsList
        public string Nownewssearchclassid
        {
            set { nownewssearchclassid = value; }
        }
        public string Nownewssearchkey
        {
            set { nownewssearchkey = value; }
        }
        public string Parentclasslist
        {
            set { parentclasslist = value; }
        }
        public string Newsclassname
        {
            set { newsclassname = value; }
        }
        public string Childclasslist
        {
            set { childclasslist = value; }
        }
        #endregion
    }
}
