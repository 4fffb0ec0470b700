/*
 * Accepts a posted product comment and replies with "1" on success or a prompt text otherwise. The
 * checks run in order: a referrer must be present, a product id and content must be posted, a
 * username or userid cookie must exist, MT_Order must hold an order by that user for the product,
 * and the posted code must match the one stored under ULVCode. The comment is then inserted into
 * MT_ProCommen. The score is limited to 0–5 and forced to 0 when this user and IP have already
 * commented on the product, and it is added to the product's points in MT_Pro.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.httphandler
{
    /// <summary>
    /// comments_p 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class comments_p : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            // Requests without a referrer are sent to the site root and get no reply text.
            if (context.Request.UrlReferrer != null)
            {
                string proid = Util.ClearUnSafeString(context.Request.Form["proid_v"]);
                string upcontent = Util.ClearUnSafeString(context.Request.Form["content_v"], Util.UnSafeSymbol);
                // The verification code is reduced to letters, digits and underscores before it is
                // compared.
                string ULVCode = Util.ClearUnSafeString(context.Request.Form["NS_Code_V"], "[^0-9a-zA-Z_]");
                string score = Util.ClearUnSafeString(context.Request.Form["score_v"]);

                if (!string.IsNullOrEmpty(proid))
                {
                    int iscore = 0;
                    if (!string.IsNullOrEmpty(upcontent))
                    {

                        // The request is rejected only when both cookies are empty, so either one
                        // alone lets it continue. The user id is taken from the userid cookie.
                        if (string.IsNullOrEmpty(Util.GetCookie("username")) && string.IsNullOrEmpty(Util.GetCookie("userid")))
                        {
                            context.Response.Write("提示：请登录后再评论！"); return;
                        }
                        else
                        {
                            SqlParameter[] orderParms =
                            {
                                new SqlParameter("@uid", SqlDbType.Int),
                                new SqlParameter("@proid", SqlDbType.Int)
                            };
                            // proid is passed as a string to an Int parameter, and the provider
                            // converts it when the command runs.
                            orderParms[0].Value = Util.GetStringToInt32(Util.GetCookie("userid"));
                            orderParms[1].Value = proid;
                            // A count of 0 means this user has no order for the product, so
                            // commenting is refused.
                            int ss = (int)SqlHelper.ExecuteScalar(CommandType.Text, "select count(o_ID) from MT_Order where o_UID=@uid and o_PID=@proid", orderParms);
                            if (ss == 0)
                            {
                                context.Response.Write("提示：请购买后再评论！"); return;
                            }

                            // The comparison ignores case, so "ab12" matches "AB12".
                            if (string.Compare(Dalvodor.Common.InFNetAsiaECS.TakeCode("ULVCode"), ULVCode, true) != 0)
                            {
                                context.Response.Write("提示：验证码错误"); return;
                            }

                            int uid = Util.GetStringToInt32(Util.GetCookie("userid"));
                            string username = Util.ClearUnSafeString(Util.GetDecryptString(Util.GetCookie("username")), Util.UnSafeSymbol);

                            SqlParameter[] parms = new SqlParameter[2];
                            parms[0] = new SqlParameter("@ip", SqlDbType.NVarChar, 50);
                            parms[0].Value = context.Request.UserHostAddress;
                            parms[1] = new SqlParameter("@proid", SqlDbType.Int);
                            parms[1].Value = proid;
                            // Counts earlier comments with the same user id, IP address and
                            // product. Any earlier match forces the score to 0, so repeated
                            // comments add no further points.
                            int status = (int)SqlHelper.ExecuteScalar(CommandType.Text, "select top 1 count(id) from MT_ProCommen where uid=" + uid + " and userip=@ip and proid=@proid", parms);
                            if (status > 0)
                            {
                                iscore = 0;
                            }
                            else
                            {
                                // A score outside 0 to 5 becomes 0: "4" adds 4 points, while "7"
                                // adds none.
                                iscore = Util.GetStringToInt32(score);
                                if (iscore < 0 || iscore > 5)
                                {
                                    iscore = 0;
                                }
                            }

                            parms = new SqlParameter[4];
                            parms[0] = new SqlParameter("@proid", SqlDbType.Int);
                            parms[1] = new SqlParameter("@uid", SqlDbType.Int);
                            parms[2] = new SqlParameter("@Commendes", SqlDbType.NVarChar, 100);
                            parms[3] = new SqlParameter("@userip", SqlDbType.NVarChar, 50);
                            parms[0].Value = proid;
                            parms[1].Value = uid;
                            parms[2].Value = upcontent;
                            parms[3].Value = context.Request.UserHostAddress;

                            //更新分享信息
                            if (SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into MT_ProCommen(proid,uid,Commendes,flag,userip)values(@proid,@uid,@Commendes,1,@userip)", parms) > 0)
                            {
                                // Points are added only after the comment row is inserted, so a
                                // failed insert leaves the product's points unchanged.
                                SqlParameter[] pointParms =
                                {
                                    new SqlParameter("@points", SqlDbType.Int),
                                    new SqlParameter("@proid", SqlDbType.Int)
                                };
                                pointParms[0].Value = iscore;
                                pointParms[1].Value = proid;
                                SqlHelper.ExecuteNonQuery(CommandType.Text, "update MT_Pro set points=points+@points where pro_id=@proid", pointParms);
                                // The bare "1" lets the caller tell success apart from the prompt
                                // texts written in every other case.
                                context.Response.Write("1");
                            }
                            else
                            {
                                context.Response.Write("提示：发表评论失败！");
                            }
                        }
                    }
                    else
                    {
                        context.Response.Write("提示：请输入评论内容！");
                    }
                }
                else
                {
                    context.Response.Write("提示：此作品不能进行评论！");
                }

            }
            else
            {
                context.Response.Redirect("/"); context.Response.End();
            }

        }

        public bool IsReusable
        {
            get
            {
                // Returning false means ASP.NET creates a new handler instance for each request.
                return false;
            }
        }
    }
}
