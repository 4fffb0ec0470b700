/*
 * Loads the company behind an ad position through the stored procedure ecs_getposuserbyid, called
 * with the position id and today's date. It keeps the company's contact details, links and image
 * paths in private fields. Column 0 feeds the member name, the home link and the face picture
 * path, and column 6 feeds both the full region text and the area name. If no row supplies an id,
 * the home link and picture are replaced by fixed default paths. The constructor and the
 * write-only setters are the only writers of the fields.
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
    public class ADVPOSUSER
    {
        private string shoplogo;
        private string userurl;
        private string comname;
        private string mobile;
        private string phone;
        private string provandcity;
        private string mainproservice;
        private string picpath;
        private string uname;
        private string areaname;
        private string uid;

        #region ADVPOSUSER
        /// <summary>
        /// 初始化
        /// </summary>
        public ADVPOSUSER(int posid)
        {
            // A position id of zero or less runs no query and applies no fallback, so every field
            // stays null.
            if (posid > 0)
            {
                SqlParameter[] parms ={
                              new SqlParameter("@posid",SqlDbType.Int),
                              new SqlParameter("@nowdate",SqlDbType.DateTime)
                          };
                parms[0].Value = posid.ToString();
                parms[1].Value = DateTime.Now.ToString("yyyy-MM-dd");
                // A NULL column reads as an empty string through ToString, so for a row that
                // exists the fields are empty rather than null; each further row overwrites the
                // previous one.
                using (SqlDataReader sqldr = DbHelper.ExecuteReader("[dbo].[ecs_getposuserbyid]", parms))
                {
                    while (sqldr.Read())
                    {
                        this.userurl = SysData.GetUserWebFilePath(sqldr[0].ToString(), "index.do", false);
                        this.comname = sqldr[1].ToString();
                        this.uid = sqldr[2].ToString();
                        this.uname = sqldr[0].ToString();
                        this.provandcity = sqldr[6].ToString();
                        // For member name abc the picture path is /space/abc/face.jpg.
                        this.picpath = string.Format("/space/{0}/face.jpg", sqldr[0].ToString());
                        this.phone = sqldr[3].ToString();
                        this.mobile = sqldr[5].ToString();
                        this.mainproservice = sqldr[4].ToString();
                        // Keeps the text before the first hyphen: Guangdong-Shenzhen gives
                        // Guangdong, a value with no hyphen is kept whole, and an empty value
                        // stays empty.
                        this.areaname = string.IsNullOrEmpty(sqldr[6].ToString()) ? string.Empty :(sqldr[6].ToString().Contains("-") ? sqldr[6].ToString().Split('-')[0] : sqldr[6].ToString());
                        this.shoplogo = string.Format("/{0}", sqldr[7].ToString());
                    }
                }
                // An empty uid means there is no usable row; the shop logo and the other contact
                // fields keep whatever the loop set, which is null if no row came back.
                if (string.IsNullOrEmpty(this.uid))
                {
                    this.userurl = "/mybusiness/myshow/showservice.aspx";
                    this.picpath = "/images/nopic/user200-200.jpg";
                }
            }
        }
        #endregion
        #region UserData
        /// <summary>
        /// 店铺logo
        /// </summary>
        public string Shoplogo { set { shoplogo = value; } }
        /// <summary>
        /// 用户连接
        /// </summary>
        public string Userweb { set { userurl = value; } }
        /// <summary>
        /// 公司
        /// </summary>
        public string Comname { set { comname = value; } }
        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { set { mobile = value; } }
        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { set { phone = value; } }
        /// <summary>
        /// 省份地区城市
        /// </summary>
        public string Provandcity { set { provandcity = value; } }
        /// <summary>
        /// 主营业务
        /// </summary>
        public string Mainproservice { set { mainproservice = value; } }
        /// <summary>
        /// 图片
        /// </summary>
        public string Picpath { set { picpath = value; } }
        /// <summary>
        /// 会员名
        /// </summary>
        public string Uname { set { uname = value; } }
        /// <summary>
        /// 城市
        /// </summary>
        public string Areaname { set { areaname = value; } }
        /// <summary>
        /// 会员id
        /// </summary>
        public string Uid { set { uid = value; } }
        #endregion
    }
}
