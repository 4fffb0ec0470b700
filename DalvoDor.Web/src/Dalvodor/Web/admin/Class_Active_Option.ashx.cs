/*
 * Builds a channel's category list as one delimited string for an admin drop-down. The handler
 * reads channelId from the request, Channel_Class_Menu reads that channel's category rows, and the
 * text is written back as the response body. Each entry is a comma, an indented label, a pipe and
 * the row's first column.
 */
using System;

using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Services;

using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin
{
    /// <summary>
    /// Class_Active_Option 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Class_Active_Option : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            // Only an empty-string channelId skips the write; any other value, including a missing
            // one, goes on to Channel_Class_Menu.
            if (HttpContext.Current.Request["channelId"] != "")
            {
                string dropmenu = Channel_Class_Menu(HttpContext.Current.Request["channelId"]);
                context.Response.Write(dropmenu);
            }
        }


        /// <summary>
        /// 频道栏目下拉菜单（带层次缩进）
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        public string Channel_Class_Menu(string channelId)
        {
            StringBuilder strHTML = new StringBuilder();

            try
            {

                MT_ChannelClass channelclassTemp = new MT_ChannelClass();
                using (SqlDataReader dr1 = channelclassTemp.SelectChannelClass_Readerlist(channelId))
                {
                    while (dr1.Read())
                    {
                        string strMenu = string.Empty;
                        string strMenu1 = string.Empty;
                        for (int j = 1; j < Convert.ToInt32(dr1["Class_Depth"]); j++)
                        {
                            strMenu1 += "　";
                        }
                        strMenu = strMenu1 + "┝" + dr1[1].ToString();
                        strHTML.Append("," + strMenu + "|" + dr1[0].ToString());
                    }
                }
            }
            catch { }

            // If reading fails part way, the entries appended before the failure are still
            // returned.
            return strHTML.ToString();
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }
}
