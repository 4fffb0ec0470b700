/*
 * Loads one promoted product for an ad position by calling the stored procedure
 * ecs_getposproductbyid with the position id and today's date. It keeps the product's link, name,
 * price, unit and picture path in private fields. When no row gives a name, the link and picture
 * fall back to fixed default paths. The fields are written only by the constructor or by the
 * write-only setters below.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dalvodor.Data;
using Dalvodor.Entity;
using Dalvodor.Common;
using Dalvodor.Identity;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 档期推广服务
    /// </summary>
    public class ADVPOSPRODUCT
    {
        private string proprice;
        private string url;
        private string picpath;
        private string prounit;
        private string proname;

        #region ADVPOSPRODUCT
        /// <summary>
        /// 初始化
        /// </summary>
        public ADVPOSPRODUCT(int posid)
        {
            // A position id of zero or less skips the query and the fallback, so every field stays
            // null.
            if (posid > 0)
            {
                SqlParameter[] parms ={
                              new SqlParameter("@posid",SqlDbType.Int),
                              new SqlParameter("@nowdate",SqlDbType.DateTime)
                          };
                parms[0].Value = posid.ToString();
                // The date is passed as a yyyy-MM-dd string for the DateTime parameter, so it
                // carries no time of day.
                parms[1].Value = DateTime.Now.ToString("yyyy-MM-dd");
                using (SqlDataReader sqldr = DbHelper.ExecuteReader("[dbo].[ecs_getposproductbyid]", parms))
                {
                    // Each row overwrites the fields, so with several rows the last one wins;
                    // column 0 names the file, e.g. 57 gives tradeinfo_57.do.
                    while (sqldr.Read())
                    {
                        this.url = SysData.GetUserWebFilePath(sqldr[1].ToString(), string.Format("tradeinfo_{0}.do", sqldr[0].ToString()), false);
                        this.proname = sqldr[2].ToString();
                        this.proprice = sqldr[3].ToString();
                        this.prounit = sqldr[4].ToString();
                        // A picture column of upload/a.jpg becomes /upload/a.jpg; an empty column
                        // gives just a slash.
                        this.picpath = string.Format("/{0}", sqldr[5].ToString());
                    }
                }
                // Covers both an empty result and a row with an empty name; price and unit keep
                // what the loop set, which is null when no row came back.
                if (string.IsNullOrEmpty(this.proname))
                {
                    this.url = "/mybusiness/myshow/showservice.aspx";
                    this.picpath = "/images/nopic/pro200-200.jpg";
                }
            }
        }
        #endregion
        #region ADVPOSPRODUCT
        /// <summary>
        /// 连接
        /// </summary>
        public string Url { set { url = value; } }
        /// <summary>
        /// 价格
        /// </summary>
        public string Proprice { set { proprice = value; } }
        /// <summary>
        /// 图片
        /// </summary>
        public string Picpath { set { picpath = value; } }
        /// <summary>
        /// 单位
        /// </summary>
        public string Prounit { set { prounit = value; } }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string Proname { set { proname = value; } }
        #endregion
    }
}
