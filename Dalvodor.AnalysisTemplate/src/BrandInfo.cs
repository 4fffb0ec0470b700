/*
 * Builds a brand page model from the brand id. It gets the brand name through
 * ProBrand.GetBrandNameByID, the description from the file ~/temp/probrand/{id}.config, the
 * companies linked to the brand and, when a page size is given, the brand's first products.
 * Companies come from ecsuser joined to ecsbranduserlist, limited to rows with flag=1 and
 * isserver=1; products come from ecsv_getsellofferlist. The redirect for an unknown brand is
 * checked only after all queries have run.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.Hosting;
using Dalvodor.Common;
using Dalvodor.Data;
using Dalvodor.Entity;

namespace Dalvodor.AnalysisTemplate
{
    /// <summary>
    /// 品牌相关节点
    /// </summary>
    public class BrandInfo
    {
        //当前商品列表
        private IList<SellProduct> brandproduct;
        private string brandname;
        private string branddes;
        private IList<ComInfo> branduserlist;
        #region BrandInfo
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="nbrandid"></param>
        public BrandInfo(int nbrandid,int psize)
        {
            // An id of zero or less leaves every field null and skips the redirect.
            if (nbrandid > 0)
            {
                this.brandname = ProBrand.GetBrandNameByID(nbrandid);
                this.branddes = FileHelper.ReadFileText(HostingEnvironment.MapPath(string.Format("~/temp/probrand/{0}.config", nbrandid.ToString())));
                IList<ComInfo> nbranduserlist = new List<ComInfo>();
                using (SqlDataReader sqldr = DbHelper.ExecuteReader(string.Format("select accountname,comname,ecstype,mainproservice,address,phone from ecsuser as u inner join ecsbranduserlist as b on u.userid=b.userid where b.brandid={0} and u.flag=1 and u.isserver=1", nbrandid.ToString())))
                {
                    while (sqldr.Read())
                    {
                        // Column 0 is used twice, as the source of the web path and as the last
                        // ComInfo argument; column 2 is turned into a mode name by
                        // ConfigHelper.GetComModeNameByID.
                        nbranduserlist.Add(new ComInfo(SysData.GetUserWebFilePath(sqldr[0].ToString(), string.Empty,false), sqldr[1].ToString(), ConfigHelper.GetComModeNameByID(sqldr[2].ToString()), sqldr[3].ToString(), sqldr[4].ToString(), sqldr[5].ToString(),sqldr[0].ToString()));
                    }
                }
                this.branduserlist = nbranduserlist;
                // With psize zero or less no product query runs and the product list stays null,
                // unlike the company list, which is an empty list when nothing matches.
                if (psize > 0)
                {
                    IList<SellProduct> nproduct = new List<SellProduct>();
                    // For psize 8 and brand 12 the text reads select top 8 ... where brandid=12;
                    // each product link uses the sell id plus ConfigHelper.GetWebFileEx as its
                    // file name.
                    using (SqlDataReader sqldr = DbHelper.ExecuteReader(string.Format("select top {0} uname,sellid,title,picpath,mprice from ecsv_getsellofferlist where brandid={1}", psize.ToString(), nbrandid.ToString())))
                    {
                        while (sqldr.Read())
                        {
                            nproduct.Add(new SellProduct(SysData.GetUserWebFilePath(sqldr[0].ToString(), string.Format("tradeinfo_{0}{1}", sqldr[1].ToString(), ConfigHelper.GetWebFileEx), false), sqldr[2].ToString(), sqldr[3].ToString(), sqldr[4].ToString()));
                        }
                    }
                    this.brandproduct = nproduct;
                }
                if (string.IsNullOrEmpty(this.brandname))
                {
                    System.Web.HttpContext.Current.Response.Redirect("/error/webnoinfo.htm");
                }
            }
        }
        /// <summary>
        /// 品牌专区产品列表
        /// </summary>
        public IList<SellProduct> Brandproduct { set { brandproduct = value; } }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string Brandname { set { brandname = value; } }
        /// <summary>
        /// 品牌介绍
        /// </summary>
        public string Branddes { set { branddes = value; } }
        /// <summary>
        /// 品牌用户列表
        /// </summary>
        public IList<ComInfo> Branduserlist { set { branduserlist = value; } }
        #endregion
    }
}
