/*
 * Handles a login post. The user name, password and verification code are cut down to letters,
 * digits and underscores, and the password is MD5-hashed. The code is compared with the one
 * GetVCode returns, and only on a match does CheckUser look up MT_User, set the login cookies and
 * record the login. The reply is plain text: "1" on success, otherwise a message.
 */
using System;
using System.Data;
using DalvoDor.DBUtility;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using DalvoDor.Common;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DalvoDor.TemplateAction;
using System.Web.Services;
namespace DalvoDor.Web.User
{
    /// <summary>
    /// Login 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Login : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            string uName = Util.ClearUnSafeString(context.Request["UserName"], "[^0-9a-zA-Z_]");
            // The password is filtered before hashing, so the stored u_Pwd must be the MD5 of the
            // filtered password. The hash is 32 uppercase hex characters, within the 50-character
            // parameter.
            string uPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(context.Request["Pwd"], "[^0-9a-zA-Z_]"), "md5");
            string vcode = Util.ClearUnSafeString(context.Request.Form["NS_Code_V"], "[^0-9a-zA-Z_]");

            // A missing or empty code fails at once, without touching the database.
            if (!string.IsNullOrEmpty(vcode))
            {
                // The third argument makes the comparison ignore case, so "ab12" matches "AB12".
                if (string.Compare(GetVCode(), vcode, true) != 0)
                {
                    Util. SetCookie_expiresSeconds("isshowcheckcode", "1", 100);
                    context.Response.Write("提示：登录失败,验证码错误");
                }
                else
                {
                    // With an empty name or hash nothing is written to the response.
                    if (!string.IsNullOrEmpty(uName) && !string.IsNullOrEmpty(uPwd))
                    {
                        CheckUser(uName, uPwd); 
                    }
                }
            }
            else
            {
                context.Response.Write("提示：登录失败,验证码错误");
            }
        }
        /// <summary>
        /// Runs the same name and hash through two lookups, the second also requiring u_Flag=1. A
        /// row found only by the first means the account exists but is not approved.
        /// </summary>
        public void CheckUser(string _uName, string _uPwd)
        {
            webconfigpage wp = new webconfigpage();
            int checkeduid = 0;
            int uid = 0;

            SqlParameter[] parameters = {
					                    new SqlParameter("@u_Name", SqlDbType.NVarChar, 30),
					                    new SqlParameter("@u_Pwd", SqlDbType.NVarChar, 50)
					                    };

            parameters[0].Value = _uName;
            parameters[1].Value = _uPwd;


            string sql = "select top 1 u_ID from MT_User where u_Name=@u_Name and u_Pwd=@u_Pwd ";
            // A missing row gives null, which Convert.ToString turns into an empty string before
            // GetStringToInt32 converts it.
            uid = Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar(CommandType.Text, sql, parameters)));
            sql = "select top 1 u_ID from MT_User where u_Name=@u_Name and u_Pwd=@u_Pwd and u_Flag=1";
            checkeduid = Util.GetStringToInt32(Convert.ToString(SqlHelper.ExecuteScalar(CommandType.Text, sql, parameters)));

            if (uid > 0 && checkeduid == 0)
            {
                System.Web.HttpContext.Current.Response.Write("提示：登录失败,用户未审核");
                return;
            }
            if (uid == 0)
            {
                System.Web.HttpContext.Current.Response.Write("提示：登录失败,用户名或密码错误");
                return;
            }
            Util.SetULoginCookie("username", Util.GetEncryptString(_uName));
            Util.SetULoginCookie("userid", checkeduid.ToString());
            // The cookies are already set, so if the update throws, the catch swallows it and the
            // response stays empty instead of "1".
            try
            {
                SqlHelper.ExecuteNonQuery("update MT_User set u_LoginDate='" + DateTime.Now.ToString() + "', u_LoginTimes=u_LoginTimes+1 where u_ID=" + checkeduid);
                System.Web.HttpContext.Current.Response.Write("1");
            }
            catch
            {
            }
            return;
        }
        public string GetVCode()
        {
            return Dalvodor.Common.InFNetAsiaECS.TakeCode("ULVCode");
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
