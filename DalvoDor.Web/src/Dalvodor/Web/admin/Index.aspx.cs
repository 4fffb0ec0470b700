/*
 * Admin login page. On first load it attaches WebUtility's blur handling to the name, password and
 * check-code boxes. On submit, login_Click checks that the CheckCode cookie exists, compares the
 * typed code with the stored one, and then asks AdminManger.Login for a user id. Each attempt is
 * logged through the MT_loginLog business object with the client IP, the name and the result. A
 * positive id sets the admin cookies, writes a role file under ~/temp and redirects to
 * ManageCenter.aspx.
 */
using System;
using System.Web.UI;
using CBMD5;
using DalvoDor.BLL;
using DalvoDor.Common;
using DalvoDor.DBUtility;
using DalvoDor.Model;
using DalvoDor.TemplateAction;

namespace DalvoDor.Web.admin
{
    public partial class Index : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           if (!this.Page.IsPostBack)
            {
                DalvoDor.TemplateAction.WebUtility.WebControlOnblur(userloginname);
                DalvoDor.TemplateAction.WebUtility.WebControlOnblur(userloginpwd);
                DalvoDor.TemplateAction.WebUtility.WebControlOnblur(txtCheckCode);

            }
        }

        protected void login_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing CheckCode cookie is taken to mean cookies are disabled, so the message
                // asks the user to enable them rather than reporting a wrong code.
                if (this.Request.Cookies["CheckCode"] == null)
                {
                    this.msg.Text = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本系统。";
                    this.msg.Visible = true;
                }
                else if (string.Compare(Dalvodor.Common.InFNetAsiaECS.TakeCode("CheckCode"), Util.ClearUnSafeString(this.txtCheckCode.Text), true) != 0)
                {
                    // string.Compare with ignoreCase true returns 0 only on a case-insensitive
                    // match, so any nonzero result lands here. The typed code is passed through
                    // Util.ClearUnSafeString before the comparison.
                    this.msg.Text = "温馨提示:验证码错误,请正确填写验证码。";
                    this.msg.Visible = true;
                }
                else
                {
                    string loginname = Util.ClearUnSafeString(this.userloginname.Text);
                    // Unlike the name, the password is not passed through ClearUnSafeString, so
                    // Login receives it exactly as typed.
                    string loginPWD = this.userloginpwd.Text;
                    if (!string.IsNullOrEmpty(loginname) && !string.IsNullOrEmpty(loginPWD))
                    {
                        DalvoDor.Model.MT_loginLog model = new DalvoDor.Model.MT_loginLog();
                        DalvoDor.BLL.MT_loginLog bll = new DalvoDor.BLL.MT_loginLog();
                        string tryPWD = string.Empty;
                        model.loginIP = this.Request.UserHostAddress;
                        model.userName = loginname;
                        // Only the password length is kept for the log, which stores that many
                        // asterisks instead of the password; for example, a 6-character password
                        // is logged as ******.
                        int umlen = loginPWD.Length;
                        int chlen = 0;
                        //调用登录验证方法
                        int uid = new AdminManger().Login(loginname, loginPWD);
                        //登录成功
                        if (uid > 0)
                        {
                            // Logging has its own try block, so a failure to add the log row does
                            // not stop the cookies, role file and redirect that follow.
                            try
                            {
                                model.loginResult = "成功";
                                chlen = 0;
                                for (; chlen < umlen; chlen++)
                                {
                                    tryPWD = tryPWD + "*";
                                }

                                model.tryPWD = tryPWD;
                                bll.Add(model);
                            }
                            catch { }

                            Util.SetULoginCookie("admin", loginname);
                            Util.SetULoginCookie("adminID", uid.ToString());
                            // The role string from GetAdminGroupRole is passed through
                            // GetNoRepeatString, then encrypted and written to ~/temp/<encrypted
                            // id>.config. The cache entry COMADERROLEINFO plus the id is removed
                            // right after, so a later read cannot return the previous roles from
                            // cache.
                            Util.WriteFileText(Server.MapPath("~/temp/" + Util.GetStringEncrypt(uid.ToString()) + ".config"), Util.GetEncryptString(Util.GetNoRepeatString(Util.GetAdminGroupRole(uid.ToString()))),false);
                            Cache.Remove("COMADERROLEINFO" + uid.ToString());
                            // The webkey cookie is built by mixing the name and the id and then
                            // encrypting the result, so its value depends on both.
                            Util.SetULoginCookie("webkey", Util.GetStringEncrypt(Util.GetStringMix(loginname, uid.ToString())));
                            // Every file in /UpFile/imgbackup is deleted on each successful login,
                            // just before the redirect.
                            Util.DelFilesByDirectory(Server.MapPath("/UpFile/imgbackup"));
                            Response.Redirect("ManageCenter.aspx");

                        } // 登录失败
                        else
                        {
                            // A failed attempt is logged the same way as a success, with the
                            // result set to the failure text and the same asterisk mask.
                            try
                            {
                                model.loginResult = "失败";
                                chlen = 0;
                                for (; chlen < umlen; chlen++)
                                {
                                    tryPWD = tryPWD + "*";
                                }

                                model.tryPWD = tryPWD;
                                bll.Add(model);
                            }
                            catch { }
                            // All three boxes are cleared, so the user must retype the name, the
                            // password and the check code.
                            this.userloginname.Text = string.Empty;
                            this.userloginpwd.Text = string.Empty;
                            this.txtCheckCode.Text = string.Empty;
                            this.msg.Text = "温馨提示：对不起！登录失败！";
                            this.msg.Visible = true;
                        }
                    }
                    else
                    {
                        // This branch is reached when the cleaned name or the password is empty.
                        this.msg.Text = "温馨提示：请重新输入完整的信息后登录！";
                        this.msg.Visible = true;
                    }
                }
            }
            catch
            {
                // Any exception outside the inner logging blocks, for example one thrown by Login,
                // shows the generic login-failed message.
                this.msg.Text = "温馨提示：对不起！登录失败！";
                this.msg.Visible = true;
            }
        }





    }
}
