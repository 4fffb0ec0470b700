/*
 * Deletes a product picture file and its MT_Propic row, named by the "pic" request value, and
 * replies in plain text. ProcessRequest refuses unless an admin is signed in. getpicdel resolves
 * the path and requires it to lie under ~/UpFile/propic. It then deletes the file with DelFile and
 * the row matching the original pic string.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using DalvoDor.DBUtility;
using DalvoDor.TemplateAction;


namespace DalvoDor.Web.httphandler
{
        /// <summary>
        /// delpic 的摘要说明
        /// </summary>
        [WebService(Namespace = "http://tempuri.org/")]
        [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
        public class delpic : IHttpHandler
        {
            public void ProcessRequest(HttpContext context)
            {
                context.Response.ContentType = "text/plain";
                // Without a signed-in admin the failure text is written and nothing is deleted.
                if (!PageBase.IsAdminSignedIn())
                {
                    context.Response.Write("删除失败！");
                    return;
                }
                context.Response.Write(getpicdel(context.Request["pic"]));


            }

            public string getpicdel(string pic)
            {
                // An empty or missing pic returns this empty string as the response.
                string msg = string.Empty;
                try
                {
                    if (!string.IsNullOrEmpty(pic))
                    {
                        // The folder path ends with exactly one separator, so the prefix check
                        // stops at a folder boundary: a path under ".../propic2/" does not start
                        // with ".../propic" plus separator.
                        string picDir = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("~/UpFile/propic")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                        // GetFullPath resolves ".." segments before the check, so a value that
                        // climbs out of the picture folder yields a path outside it and is
                        // refused.
                        string picPath = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath(pic));
                        if (!picPath.StartsWith(picDir, System.StringComparison.OrdinalIgnoreCase))
                        {
                            return "删除失败！";
                        }
                        // The file is removed before the row. If the database call then throws,
                        // the file is already gone and the reply is the failure text.
                        this.DelFile(picPath);
                        SqlParameter[] parms = { new SqlParameter("@pic", SqlDbType.NVarChar) };
                        // The row is matched by the pic value exactly as sent, not by the resolved
                        // path.
                        parms[0].Value = pic;
                        // Both branches give the success text, so the reply is the same whether or
                        // not a row matched.
                        if (SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringLocalTransaction, CommandType.Text, "delete from MT_Propic where propicUrl=@pic", parms) > 0)
                        {
                            msg = "删除成功！";
                        }
                        else
                        {
                            msg = "删除成功！";
                        }
                    }
                }
                catch
                {
                    msg = "删除失败！";

                }


            

                return msg;

            }


            #region 物理删除
            /// <summary>
            /// Does nothing for an empty path or a file that does not exist.
            /// </summary>
            public void DelFile(string path)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                }
            }

            #endregion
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
