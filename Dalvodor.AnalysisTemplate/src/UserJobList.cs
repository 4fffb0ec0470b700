/*
 * Keeps the current job search, namely the searched name, salary and job type, as strings that
 * only the setters fill.
 */
using System.Data.SqlClient;
using Dalvodor.Common;
using Dalvodor.Data;
using Dalvodor.Entity;
using System.Web.Hosting;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 找工作列表
    /// </summary>
    public class UserJobList
    {
        //产品当前搜索
        private string nowjobsearchname;
        /// <summary>
        /// The salary filter is kept as text, not as a number.
        /// </summary>
        private string nowsearchjobmoney;
        private string nowsearchjobtype;
        #region UserJobList
        public string Nowjobsearchname { set { nowjobsearchname = value; } }
        public string Nowsearchjobmoney { set { nowsearchjobmoney = value; } }
        public string Nowsearchjobtype { set { nowsearchjobtype = value; } }
        #endregion
    }
}
