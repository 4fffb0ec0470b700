/*
 * Adds the product given by "pid" to the favourites of the user in the userid cookie and replies
 * in plain text. ProcessRequest requires a non-empty userid cookie and a non-empty pid before
 * calling FavAction. FavAction reads the product's pro_type (cut to 15 characters) and its two
 * prices, and counts existing MT_Fav rows for the same product and user. It inserts a new row only
 * when that count is zero.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.Common;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// getFavname 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class getFavname : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            // Only the presence of the cookie is checked here; its value is converted to an
            // integer later in FavAction.
            if (!String.IsNullOrEmpty(Util.GetCookie("userid")))
            {

                if (!string.IsNullOrEmpty(HttpContext.Current.Request["pid"]))
                {
                    // pid is converted to an integer here, and FavAction joins that number into
                    // its SQL text.
                    context.Response.Write(FavAction(Util.GetStringToInt32(HttpContext.Current.Request["pid"])));

                }
                else
                {
                    context.Response.Write("提示！请登录后再收藏");
                }
            }
            else
            {
                context.Response.Write("提示！请登录后再收藏");
            }

        }

        public string FavAction(int pid)
        {
            string pname = String.Empty;
            string price = string.Empty;
            string vipprice = string.Empty;
            string msg = String.Empty;

            // The loop keeps the values of the last row read. If no product matches, the strings
            // stay empty and the insert below still runs with them.
            using (SqlDataReader dr = SqlHelper.ExecuteReader("select pro_type,pro_vipprice,pro_price from MT_Pro where pro_id=" + pid))
            {
                while (dr.Read())
                {
                    // The stored name comes from the pro_type column, cut to 15 characters.
                    pname = Util.GetSomeString(dr[0].ToString(), 15);
                    price = dr[2].ToString();
                    vipprice = dr[1].ToString();
                }

            }

            bool inserbool = false;

            //判断是否已经存在此条记录
            int onlyone = int.Parse(SqlHelper.ExecuteScalar("select count(id) from MT_Fav where pid=" + pid + " and uid=" + Util.GetStringToInt32(Util.GetCookie("userid"))).ToString());
            // The count covers the pair of this product and this user, so each user can hold a
            // product only once, while different users can each hold it.
            if (onlyone > 0)
            {
                inserbool = false;
            }
            else
            {
                inserbool = true;
            }




            if (inserbool)
            {
                string sql = "insert into MT_Fav(pid,uid,pname,adddate,price,vipprice)values(@pid,@uid,@pname,@adddate,@price,@vipprice)";

                SqlParameter[] parms ={
                                      new SqlParameter("@pid", SqlDbType.NVarChar),
                                      new SqlParameter("@uid", SqlDbType.Int),
                                      new SqlParameter("@pname", SqlDbType.NVarChar, 30),
                                      new SqlParameter("@adddate", SqlDbType.DateTime),
                                      new SqlParameter("@price", SqlDbType.NVarChar),
                                        new SqlParameter("@vipprice", SqlDbType.NVarChar)
                                      
                                  };
                parms[0].Value = pid;
                parms[1].Value = Util.GetStringToInt32(Util.GetCookie("userid"));
                parms[2].Value = pname;
                // The timestamp is the server's local time at the moment of insertion.
                parms[3].Value = DateTime.Now.ToString();
                //价格
                parms[4].Value = price;
                parms[5].Value = vipprice;
                int r = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, sql, parms);
                // Any result of zero or more counts as success.
                if (r > -1)
                {
                    msg = "添加收藏成功！";
                }
                else
                {
                    msg = "添加收藏失败！";
                }
            }
            else
            {
                msg = "提示！你已经收藏过该商品了！";

            }

            return msg;

        }



        /// <summary>
        /// Returning false means ASP.NET creates a fresh handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
