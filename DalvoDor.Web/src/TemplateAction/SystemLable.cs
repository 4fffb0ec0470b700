using System;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.TemplateAction
{
    /// <summary>
    /// The site settings (row id=1 of MT_Config) that pages show, read by GetSysInfo.
    /// </summary>
    public class SystemLable
    {
        /// <summary>网站名称</summary>
        public static string WebName = string.Empty;

        /// <summary>网站网址</summary>
        public static string WebUrl = string.Empty;

        /// <summary>公司名称</summary>
        public static string WebComTel = string.Empty;

        /// <summary>网站标志图片 (webInstallDir)</summary>
        public static string WebDir = string.Empty;

        /// <summary>售后服务说明</summary>
        public static string Websales = string.Empty;

        /// <summary>多少元换一个积分</summary>
        public static int webmoneyper;

        /// <summary>正在生成的动态页面编号</summary>
        public static int pid;

        /// <summary>
        /// Reads the settings into the static fields.
        /// </summary>
        public static void GetSysInfo()
        {
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select top 1 webName,webUrl,companyName,webInstallDir,aftersales,moneyper from MT_Config where id=1"))
            {
                if (dr.Read())
                {
                    WebName = dr[0].ToString();
                    WebUrl = dr[1].ToString();
                    WebComTel = dr[2].ToString();
                    WebDir = dr[3].ToString();
                    Websales = dr[4].ToString();
                    webmoneyper = Util.GetStringToInt32(dr[5].ToString());
                }
            }
        }

        /// <summary>
        /// The score earned by paying money: one point for each moneyPer yuan.
        /// </summary>
        public static int Getmoneytype(double money, int moneyPer)
        {
            if (moneyPer <= 0)
            {
                return 0;
            }
            return (int)Math.Floor(money / moneyPer);
        }

        /// <summary>
        /// The cover picture of a product (MT_Pro.pro_picpath), or the no-picture image.
        /// </summary>
        public static string GetPropropicCPics(string proId)
        {
            object pic = SqlHelper.ExecuteScalar("select pro_picpath from MT_Pro where pro_id=@id", new SqlParameter("@id", Util.GetStringToInt32(proId)));
            if (pic == null || string.IsNullOrEmpty(pic.ToString()))
            {
                return "/Skins/image/47-47.jpg";
            }
            return pic.ToString();
        }
    }
}
