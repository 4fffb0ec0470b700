/*
 * Hooks ASP.NET application events. Authentication drops the member-id cookie from the request
 * when it does not match the member row found through the decrypted name cookie. Unhandled errors
 * are appended to a log file under ~/temp and then cleared. A keyword scanner for request strings
 * sits beside the begin-request step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data.SqlClient;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
 
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
        protected void Application_BeginRequest(object sender, EventArgs e)//处理起始请求时激发
        {
            StartProcessRequest();
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // 会员编号cookie须与加密的会员名cookie是同一会员，否则不认
            HttpCookie userid = Request.Cookies["userid"];
            // Both sides go through Util.GetStringToInt32, so the cookie value is compared as a
            // number with the u_ID of the first MT_User row whose u_Name equals the decrypted
            // username cookie. When no row matches, ExecuteScalar yields null and Convert.ToString
            // turns it into an empty string, which is then converted the same way.
            if (userid != null && Util.GetStringToInt32(userid.Value) != Util.GetStringToInt32(Convert.ToString(DalvoDor.DBUtility.SqlHelper.ExecuteScalar(
                "select top 1 u_ID from MT_User where u_Name=@u_Name", new SqlParameter("@u_Name", Util.GetDecryptString(Util.GetCookie("username")))))))
            {
                // Removing from Request.Cookies changes only the request-side collection, so later
                // code in this request sees no userid. The browser keeps its cookie, and the check
                // repeats on every request.
                Request.Cookies.Remove("userid");
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            Exception error = Server.GetLastError();
            // If the error or its TargetSite is null, or writing the log fails, the empty catch
            // keeps that failure from raising a second exception inside the error handler.
            try
            {
                Util.WriteLog(Server.MapPath("~/temp/weblog.config"), error.Message + ";引发异常的方法：" + error.TargetSite.Name.ToString());
            }
            catch
            {
            }
            // Clearing the error stops ASP.NET from handling the exception further, so no default
            // error page or customErrors redirect follows.
            HttpContext.Current.Server.ClearError();
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        #region SQL通用注入防御
        private void StartProcessRequest()
        {
        }
        /// <summary>  
        /// 检查字符串中是否含有SQL注入关键字
        /// </summary>  
        /// <param name="Str">要检查的字符串</param>  
        /// <returns>不含关键字时为true</returns>  
        private bool ProcessSqlStr(string Str)
        {
            bool ReturnValue = true;
            try
            {
                // Returns false when the lowered input contains any keyword as a substring; for
                // example "selection" fails on "select" and "a<b" fails on "<". An empty or
                // all-space string returns true, and a null Str throws on Trim and lands in the
                // catch, giving false.
                if (Str.Trim() != "")
                {
                    string SqlStr = "exec|<|>|insert|select|delete|update|count|*|master|truncate|declare|script|unicode|substring|nchar|cmdshell|db_name|sysobjects|col_name|object_id|xtype";

                    string[] anySqlStr = SqlStr.Split('|');
                    foreach (string ss in anySqlStr)
                    {
                        if (Str.ToLower().IndexOf(ss) >= 0)
                        {
                            ReturnValue = false;
                            break;
                        }
                    }
                }
            }
            catch
            {
                ReturnValue = false;
            }
            return ReturnValue;
        }
        #endregion
    }
}
