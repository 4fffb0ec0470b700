/*
 * Keeps the current group-buy filter, the area, city and class ids, as strings filled only through
 * the Req setters.
 */
using System.Data.SqlClient;
using Dalvodor.Data;
using Dalvodor.Common;
using Dalvodor.Entity;
using System.Web.Hosting;
namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 团购产品列表
    /// </summary>
    public class TuanGouList
    {
        //搜索参数(当前已搜索)
        private string nowtuanareaid;
        /// <summary>
        /// The setter names differ from the field names: Reqareaid writes nowtuanareaid, and the
        /// same pattern holds for city and class.
        /// </summary>
        private string nowtuancityid;
        private string nowtuanclassid;
        #region TuanGouList
        public string Reqareaid
        {
            set { nowtuanareaid = value; }
        }
        public string Reqcityid
        {
            set { nowtuancityid = value; }
        }
        public string Reqclassid
        {
            set { nowtuanclassid = value; }
        }
        #endregion
    }
}
