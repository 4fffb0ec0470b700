/*
 * Receives a drag-and-drop move of a channel category and passes the category, new parent and
 * channel ids to MT_ChannelClass.UpdateChannelClassSimple. It writes a one-character status as the
 * response.
 */
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;
using DalvoDor.DBUtility;
using DalvoDor.BLL;

namespace DalvoDor.Web.admin
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class dragClassUpdate : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";

            // Only empty-string values are rejected here, and a rejected request gets "0".
            if (context.Request["Class_ID"] != "" && context.Request["Parent_ID"] != string.Empty && context.Request["Channel_ID"] != string.Empty)
            {
                int result = Update_Class(context.Request["Class_ID"].ToString(), context.Request["Parent_ID"].ToString(), context.Request["Channel_ID"].ToString());

                // The update's code is remapped: 0 is sent as "1", 2 as "2", and any other value
                // as "0".
                if (result == 0)
                    context.Response.Write("1");
                else if (result == 2)
                    context.Response.Write("2");
                else
                    context.Response.Write("0");
            }
            else
            {
                context.Response.Write("0");
            }
        }


        /// <summary>
        /// 拖动更新栏目排列
        /// </summary>
        /// <param name="Class_ID"></param>
        /// <param name="Parent_ID"></param>
        /// <returns></returns>
        public int Update_Class(string Class_ID, string Parent_ID, string Channel_ID)
        {
            MT_ChannelClass shoptypetemp = new MT_ChannelClass();

            return shoptypetemp.UpdateChannelClassSimple(Class_ID, Parent_ID, Channel_ID);
        }





        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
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
