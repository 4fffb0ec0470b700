/*
 * Handles a posted registration form and answers with an HTML message fragment. ProcessRequest
 * copies the filtered form values into the instance fields and then checks them in order. It
 * requires a referrer and the agreement flag, then the required fields, matching passwords, and a
 * verification-code cookie whose code matches the typed one through GetVCode. It then looks for an
 * existing MT_User row with the same e-mail or user name. Only when every check passes does it
 * read the default grade, insert the user with an MD5 password hash, set the login cookies and
 * record a first login.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using DalvoDor.BLL;
using DalvoDor.TemplateAction;
using DalvoDor.Model;
using System.Data.SqlClient;
using DalvoDor.DBUtility;

namespace DalvoDor.Web.User
{
    /// <summary>
    /// Summary description for Reg_Action
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Reg_Action : IHttpHandler
    {
        /// <summary>
        /// These fields hold values from a single request only, because IsReusable returns false
        /// and a handler instance is not shared between requests.
        /// </summary>
        private string tempUserName = string.Empty;         // 用户注册名
        private string tempPassword = string.Empty;         // 用户密码
        private string tempRePassword = string.Empty;         // 用户重复密码
        private string tempUserEmail = string.Empty;        // 用户邮箱
        private string tempRegCheckCode = string.Empty;     // 用户注册验证码
        private string tempoccupation = string.Empty;       // 职业
        private int tempProvince = 0;                       // 所属省份 

        // 处理注册
        public void ProcessRequest(HttpContext context)
        {
            // Every branch that writes output writes an HTML table fragment rather than a full
            // page.
            context.Response.ContentType = "text/html";
            // A request with no referrer header never reaches validation; the else branch at the
            // end redirects it to the site root.
            if (context.Request.UrlReferrer != null)
            {
                webconfigpage web = new webconfigpage();
                bool isReg = true;
                int isregcheck = 1;
                if (isregcheck == 1)
                {
                    string par = context.Request.Form["par"];


                    // Each field goes through Util.ClearUnSafeString with a character-class
                    // pattern. For the name and both passwords the pattern matches anything other
                    // than ASCII letters, digits and underscore.
                    tempUserName = Util.ClearUnSafeString(context.Request.Form["NS_UserName_V"], "[^0-9a-zA-Z_]");
                    tempPassword = Util.ClearUnSafeString(context.Request.Form["NS_Password_V"], "[^0-9a-zA-Z_]");
                    tempRePassword = Util.ClearUnSafeString(context.Request.Form["NS_RePassword_V"], "[^0-9a-zA-Z_]");
                    // The e-mail pattern also leaves dot, at sign and hyphen outside the class, so
                    // these characters are treated like letters and digits.
                    tempUserEmail = Util.ClearUnSafeString(context.Request.Form["NS_UserEmail_V"], "[^\\.a-zA-Z0-9@_-]");
                    // The verification code is taken without filtering because it is only
                    // compared, never written to the database.
                    tempRegCheckCode = context.Request.Form["NS_RegCheckCode_V"];
                    // The agreement checkbox must post exactly "1"; any other value, including a
                    // missing field, gives the agreement message further down.
                    if (context.Request.Form["NS_Reg_Sure"] == "1")
                    {
                        // E-mail is not part of this required set, so an empty address still
                        // registers and only skips the duplicate-address check.
                        if (!string.IsNullOrEmpty(tempUserName) && !string.IsNullOrEmpty(tempPassword) && !string.IsNullOrEmpty(tempRePassword) && !string.IsNullOrEmpty(tempRegCheckCode))
                        {
                            // Both passwords are compared after the same filtering, so they are
                            // checked in the form that is later hashed.
                            if (tempPassword == tempRePassword)
                            {
                                // A missing ULVCode cookie is rejected before GetVCode is ever
                                // called.
                                if (context.Request.Cookies["ULVCode"] == null)                // 验证码判断
                                {
                                    isReg = false;
                                    context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%;  text-align:left;font-weight:700;padding-left:10px;\"> 请输入正确的验证码！</td></tr></table>");
                                }
                                else if (string.Compare(GetVCode(), tempRegCheckCode, true) != 0)
                                {
                                    // The comparison above ignores case, so a typed "ab3x" matches
                                    // a stored "AB3X".
                                    isReg = false;
                                    context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700;padding-left:10px;\"> 您输入的验证码不正确！</td></tr></table>");
                                }
                                else
                                {
                                    // The uniqueness check for the e-mail only runs when an
                                    // address was supplied.
                                    if (!string.IsNullOrEmpty(tempUserEmail))
                                    {
                                        // SQL Server returns count(*) as int, which is why the
                                        // boxed scalar can be cast straight to int.
                                        int ne = (int)SqlHelper.ExecuteScalar("select count(*) from MT_User where u_Email='" + tempUserEmail + "'");
                                        if (ne > 0)
                                        {
                                            context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700;padding-left:10px;\"><p>该电子邮箱已注册，请换用其他电子邮箱！</p></td></tr></table>");
                                            // Returning here ends the request before any insert,
                                            // with only the duplicate message written.
                                            return;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(tempUserName))
                                    {
                                        // The scalar is converted through its string form before
                                        // parsing; a count greater than zero means the name is
                                        // already taken.
                                        int nir = Int32.Parse((SqlHelper.ExecuteScalar("select count(u_ID) from MT_User where u_Name='" + tempUserName + "'")).ToString());
                                        if (nir > 0)
                                        {
                                            context.Response.Write(" <table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\"><p>您所提交的会员登录名  " + tempUserName + "  已注册！请您更换！</p></td></tr></table>");
                                            return;
                                        }
                                    }
                                    if (isReg)
                                    {

                                        // The insert stores the creation time as text from
                                        // DateTime.Now in the server's culture and sets u_Flag to
                                        // 1. The trailing select @@identity makes the new u_ID the
                                        // scalar that ExecuteScalar returns below.
                                        string insertsql = "insert into MT_User(u_Name,u_Pwd,u_Email,u_AddDate,u_Flag,u_grade)values(@u_Name,@u_Pwd,@u_Email,'" + DateTime.Now.ToString() + "',1,@u_grade);select @@identity;";
                                        SqlParameter[] regparm = {
					new SqlParameter("@u_Name",SqlDbType.NVarChar,50),
					new SqlParameter("@u_Pwd",SqlDbType.NVarChar,50),
					new SqlParameter("@u_Email",SqlDbType.NVarChar,50),
                     new SqlParameter("@u_grade",SqlDbType.Int)};
                                        regparm[0].Value = tempUserName;
                                        // HashPasswordForStoringInConfigFile with "md5" returns a
                                        // 32-character hexadecimal string, so it fits the
                                        // 50-character column.
                                        regparm[1].Value = FormsAuthentication.HashPasswordForStoringInConfigFile(Util.ClearUnSafeString(tempPassword,"[^0-9a-zA-Z_]"), "md5");
                                        regparm[2].Value = tempUserEmail; 
                                        // Convert.ToInt32 turns a null scalar into 0. When
                                        // MT_grade has no row with gradedefault=1, gradeid is 0
                                        // and registration stops below.
                                        int gradeid = Convert.ToInt32(SqlHelper.ExecuteScalar("select top 1 id from MT_grade where gradedefault=1" ));
                                        if(gradeid==0)
                                        {
                                            context.Response.Write("后台资料还未完善,暂停注册");
                                            // Response.End aborts the request at this point, so
                                            // the insert never runs without a grade.
                                            context.Response.End();
                                        }
                                        regparm[3].Value = gradeid; 
                                        int regflag = 0;
                                        // regflag keeps 0 when the returned identity cannot be
                                        // parsed. A positive value is the new user's ID.
                                        int.TryParse((SqlHelper.ExecuteScalar(CommandType.Text, insertsql, regparm)).ToString(), out regflag);

                                        if (regflag > 0)
                                        {

                                            // These are the cookies the member pages read back:
                                            // the user name in encrypted form, and the numeric
                                            // user ID as plain text.
                                            Util.SetULoginCookie("username", Util.GetEncryptString(tempUserName));
                                            Util.SetULoginCookie("userid", regflag.ToString());
                                            // A failure while recording the first login is
                                            // swallowed, so the user still sees the success
                                            // message once the insert has worked.
                                            try
                                            {
                                                // This counts the registration as the first login by
                                                // stamping u_LoginDate and incrementing
                                                // u_LoginTimes.
                                                SqlHelper.ExecuteNonQuery("update MT_User set u_LoginDate='" + System.DateTime.Now.ToString() + "', u_LoginTimes=u_LoginTimes+1 where u_ID=" + regflag);
                                            }
                                            catch { }
                                            context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">注册成功！请登录会员管理中心，完善个人资料！</td></tr><tr><td colspan=\"2\" style='line-height:25px; text-align:center;'><input id=\"But\" class='buttonBg' type=\"button\" value=\"回到首页\" onclick=\"location.href='/'\" onmouseover=\"getover('But')\" onmouseout=\"getout('But')\" />&nbsp;&nbsp;<input id=\"Butuser\" class='buttonBg' type=\"button\" value=\"会员中心\" onclick=\"location.href='/User/Index.aspx'\" onmouseover=\"getover('Butuser')\" onmouseout=\"getout('Butuser')\" /></td></tr></table>");
                                        }
                                        else
                                        {
                                            context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">注册失败！</td></tr><tr><td colspan=\"2\" style='line-height:25px; text-align:center;'><p style='line-height:25px;'><input id=\"But\" class='buttonBg' type=\"button\" value=\"继续注册\" onclick=\"location.href='/login/Reg.html'\" onmouseover=\"getover('But')\" onmouseout=\"getout('But')\" />&nbsp;&nbsp;<input id=\"Butindex\" class='buttonBg' type=\"button\" value=\"回到首页\" onclick=\"location.href='/'\" onmouseover=\"getover('Butindex')\" onmouseout=\"getout('Butindex')\" /></p></td></tr></table>");
                                        }
                                    }
                                    else 
                                    {
                                        context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">您有必填项没有填写好！请检查！</td></tr></table>");
                                    }
                                }
                            }
                            else
                            {
                                context.Response.Write(" <table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">您两次输入的密码不一致！</td></tr></table>");

                            }
                        }
                        else
                        {
                            context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">您有必填项没有填写好！请检查！</td></tr></table>");
                        }
                    }
                    else
                    {
                        context.Response.Write(" <table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">您尚未确认并同意注册协议内容！</td></tr></table>");

                    }
                }
                else
                {
                    context.Response.Write("<table style=' margin-top:50px;width:100%'><tr><td style=\"width:25%; text-align:right;\"><img src='/Images/warning_yellow.jpg'/></td><td style=\"width:75%; text-align:left;font-weight:700; padding:0px 10px 0px 10px;\">无效注册地址！</td></tr></table>");

                }
            }
            else
            {
                // Redirect sends the browser to the site root, and End stops any further
                // processing of the request.
                context.Response.Redirect("/");
                context.Response.End();
            }
        }
        // 获取验证码
        public string GetVCode()
        {
             // The code is looked up under "ULVCode", the same name as the cookie that
             // ProcessRequest checks for before calling this method.
             return Dalvodor.Common.InFNetAsiaECS.TakeCode("ULVCode");
        }
    
        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request, which the
                // per-request instance fields depend on.
                return false;
            }
        }
    }
}
