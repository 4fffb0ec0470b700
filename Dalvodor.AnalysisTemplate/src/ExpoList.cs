/*
 * Holds the current expo search state, namely the search name, class id and class name, as strings
 * written only through write-only properties.
 */
using System.Data.SqlClient;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 展会列表
    /// </summary>
    public class ExpoList
    {
        //产品当前搜索
        private string nowexposearchname;
        /// <summary>
        /// The class id is kept as text and is null until its setter runs.
        /// </summary>
        private string nowsearchexpoclassid;
        private string expoclassname;
        #region ExpoList
        public string Nowexposearchname { set { nowexposearchname = value; } }
        public string Nowsearchexpoclassid { set { nowsearchexpoclassid = value; } }
        public string Expoclassname { set { expoclassname = value; } }
        #endregion
    }
}
